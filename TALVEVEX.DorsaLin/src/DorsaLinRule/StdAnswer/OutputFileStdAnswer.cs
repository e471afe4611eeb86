/*
 * Standard answer that names an output file; its text form quotes the file name, or gives an
 * empty-file message when the name is null or empty.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer
{
    public class OutputFileStdAnswer : IStdAnswer
    {
        private string stdAnsFile;

        public string StdAnsFile { get => stdAnsFile; set => stdAnsFile = value; }

        public string GetStdAnswerToString()
        {
            if(!string.IsNullOrEmpty(this.StdAnsFile))
            {
                return "标准作答文件'" + this.StdAnsFile + "'";
            }

            return "标准作答文件为空!";
        }
    }
}
