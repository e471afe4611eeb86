/*
 * Holds the exit code and console text of one rsync run; the constructor sets them, and subclasses
 * can still change them through the protected setters.
 */
namespace TelleRio.Tool.Rsync
{
    /// <summary>
    /// Rsync运行结果：退出码与控制台输出；退出码非 0 为错误。
    /// </summary>
    public class RsyncResult
    {
        public RsyncResult(int exitCode, string consoleOutputText)
        {
            this.ExitCode = exitCode;
            this.ConsoleOutputText = consoleOutputText;
        }

        public int ExitCode { get; protected set; }
        public string ConsoleOutputText { get; protected set; }

        public bool IsError()
        {
            return this.ExitCode != 0;
        }

        public override string ToString()
        {
            // For exit code 23 and output "error" this gives "rsync exit 23: error"; a null output
            // leaves nothing after the colon.
            return string.Format("rsync exit {0}: {1}", this.ExitCode, this.ConsoleOutputText);
        }
    }
}
