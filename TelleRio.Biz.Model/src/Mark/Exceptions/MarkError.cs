namespace TelleRio.Biz.Model.Mark.Exceptions
{
    public class MarkError
    {
        /// <summary>
        /// 0为正常(含错评,空为正常)，需要入库
        /// </summary>
        public const int ME_CODE_OK = 0;
        /// <summary>
        /// 正常，但发生了错误，需要入库
        /// </summary>
        public const int ME_CODE_RUNTIME_ERROR = 1;
        /// <summary>
        /// 正常，但发生了错误，需要入库
        /// </summary>
        public const int ME_CODE_LIB_NOT_FOUNT = 2;
        /// <summary>
        /// 正常，但发生了错误，需要入库
        /// </summary>
        public const int ME_CODE_RES_NOT_FOUNT = 3;
        /// <summary>
        /// 正常，但发生了错误，需要入库
        /// </summary>
        public const int ME_CODE_PARAM_ERROR = 4;
        /// <summary>
        /// 正常，但发生了错误，需要入库
        /// </summary>
        public const int ME_CODE_TARGETFILE_NOT_FOUND = 5;

        /// <summary>
        /// 看错误代码是否为成功
        /// </summary>
        /// <param name="mkErrorCode"></param>
        /// <returns></returns>
        public static bool IsOK(int mkErrorCode)
        {
            return object.Equals(mkErrorCode, MarkError.ME_CODE_OK);
        }

        /// <summary>
        /// 看错误是否可忽略，如：考生答卷中未含对应的阅卷资源文件，不可以忽略，在工作站阅卷中应该能看到该答卷
        /// </summary>
        /// <param name="mkErrorCode"></param>
        /// <returns></returns>
        public static bool IsIgnorable(int mkErrorCode)
        {
            return object.Equals(mkErrorCode, MarkError.ME_CODE_TARGETFILE_NOT_FOUND);
        }

        public static bool IsTargetFileNotFound(int mkErrorCode)
        {
            return object.Equals(mkErrorCode, MarkError.ME_CODE_TARGETFILE_NOT_FOUND);
        }
    }
}
