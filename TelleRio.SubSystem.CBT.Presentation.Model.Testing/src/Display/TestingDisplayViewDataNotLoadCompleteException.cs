/*
 * Exception type with no message or data of its own; Raise only builds a new instance and does not
 * throw it, so a throw statement is still needed.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;

    public class TestingDisplayViewDataNotLoadCompleteException: Exception
    {
        public TestingDisplayViewDataNotLoadCompleteException()
        {
        }
        
        public static TestingDisplayViewDataNotLoadCompleteException Raise()
        {
            return new TestingDisplayViewDataNotLoadCompleteException();
        }
    }
}
