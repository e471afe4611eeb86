namespace TelleRio.SubSystem.CBT.QB.Exchange.QbPackage
{
    // The namespace of the QB package classes; callers import it, and none of its classes is
    // used yet.
    internal static class QbPackageNamespace
    {
    }
}
