/*
 * Holds a PaperEnvironmentVariable: the parameterless constructor creates a new one, the other
 * rejects null with ArgumentNullException, and only this class or derived classes can reassign it
 * later.
 */
namespace TelleRio.Biz.Model.Paper.Setting
{
    using System;

    public class PaperSetting
    {
        public PaperSetting()
        {
            this.PaperEnvironmentVariable = new PaperEnvironmentVariable();
        }
        public PaperSetting(PaperEnvironmentVariable paperEnvironmentVariable)
        {
            if (paperEnvironmentVariable == null)
            {
                throw new ArgumentNullException("paperEnvironmentVariable");
            }
            this.PaperEnvironmentVariable = paperEnvironmentVariable;
        }

        public PaperEnvironmentVariable PaperEnvironmentVariable { get; protected set; }
    }


}
