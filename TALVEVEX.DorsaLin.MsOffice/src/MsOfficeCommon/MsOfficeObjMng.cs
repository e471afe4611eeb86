/*
 * Shuts down a Word or PowerPoint instance with static helpers. Each helper first closes the
 * document or presentation, then quits the application. Each step sits in its own try, so a failed
 * close still lets the quit run. Failures are only written to the console.
 */
using System;

namespace TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon
{
    /// <summary>
    /// Word、PPT对象的关闭管理类
    /// </summary>
    public class MsOfficeObjMng
    {     
        /// <summary>
        /// 关闭Word
        /// </summary>
        /// <param name="word">Word的Application对象的接口</param>
        /// <param name="doc">Word的Document对象的接口</param>
        public static void CloseWord(Microsoft.Office.Interop.Word._Application word, Microsoft.Office.Interop.Word._Document doc) 
        {
            object oMissing = System.Reflection.Missing.Value;
            object saveOption = null;
            try
            {
                if (doc != null)
                {
                    // false is the SaveChanges argument, so the document closes without writing
                    // anything back to disk.
                    object saveChanges = false;
                    doc.Close(ref saveChanges, ref oMissing, ref oMissing);
                    doc = null;
                }
            }
            catch (System.Exception e)
            {
                // 关闭失败出现的异常仅仅不影响客户端，其它客户端操作仍可以进行，仅仅会影响服务器的效率
                System.Console.WriteLine("关闭失败=========" + e.Message);
            }
            try
            {
                // Quitting with wdDoNotSaveChanges discards edits in any other document still open
                // in this Word instance.
                saveOption = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                word.Quit(ref saveOption, ref oMissing, ref oMissing);
                word = null;
            }
            catch (System.Exception e)
            {
                // 关闭失败出现的异常仅仅不影响客户端，其它客户端操作仍可以进行，仅仅会影响服务器的效率
                System.Console.WriteLine("Word退出失败=========" + e.Message);
            }
        }

        /// <summary>
        /// 关闭PowerPoint
        /// </summary>
        /// <param name="objApp">Application对象的接口</param>
        /// <param name="objPres">Presentation对象的接口</param>
        public static void ClosePpt(Microsoft.Office.Interop.PowerPoint._Application objApp,
            Microsoft.Office.Interop.PowerPoint._Presentation objPres)
        {
            // Close is only called when a presentation was passed. A failure here is printed, and
            // the quit below still runs.
            try
            {
                if (objPres != null)
                {
                    objPres.Close();
                    objPres = null;
                }
            }
            catch
            {
                System.Console.WriteLine("关闭Presentation失败！");
            }

            try
            {
                // objApp is not checked for null, so a null application ends up in the catch and
                // only produces the console message.
                objApp.Quit();
                objApp = null;
            }
            catch
            {
                System.Console.WriteLine("退出Application失败！");
            }
        }
    }
}
