/*
 * Carries the outcome of an operation: a success flag, an optional value of type T, and failure
 * details as free text or as a message code with named parameters. The static factories set only
 * the fields their case needs and leave the rest null or default. The Has... helpers let callers
 * test which of those fields were filled in.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TelleRio.Support.Functions
{
    public class Result<T>
    {
        #region Properties

        #region Successed

        /// <summary>
        /// Defaults to false, so a Result built with the bare constructor counts as a failure.
        /// </summary>
        private Boolean _Successed = false;
        public Boolean Successed
        {
            get { return _Successed; }
            set { _Successed = value; }
        }
        #endregion

        #region Value

        /// <summary>
        /// Stays default(T) unless MakeSuccess(T) or the setter assigns it.
        /// </summary>
        private T _Value;
        public T Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region MessageCode

        private string _MessageCode = null;
        public string MessageCode
        {
            get { return _MessageCode; }
            set { _MessageCode = value; }
        }
        #endregion

        #region Message

        private string _Message = null;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Null unless set directly or through MakeFail(messageCode, parameters).
        /// </summary>
        private Dictionary<string, string> _Parameters;
        public Dictionary<string, string> Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }
        #endregion

        #endregion

        #region Construct

        public Result()
        {

        }

        /// <summary>
        /// Value stays default(T), so HasValue is false for reference types.
        /// </summary>
        public static Result<T> MakeSuccess()
        {
            Result<T> result = new Result<T>();
            result.Successed = true;

            return result;
        }

        public static Result<T> MakeSuccess(T value)
        {
            Result<T> result = new Result<T>();
            result.Successed = true;
            result.Value = value;

            return result;
        }

        public static Result<T> MakeFail()
        {
            Result<T> result = new Result<T>();
            result.Successed = false;

            return result;
        }

        public static Result<T> MakeFail(String message)
        {
            Result<T> result = new Result<T>();
            result.Successed = false;
            result.Message = message;

            return result;
        }

        /// <summary>
        /// Builds a four-line message from the exception's message, stack trace, source and method
        /// name. A null exception leaves Message as an empty string, so HasMessage returns false.
        /// </summary>
        public static Result<T> MakeFail(Exception ex)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (ex != null)
            {
                strBuilder.AppendFormat(@"Message:{0}", ex.Message);
                strBuilder.AppendLine();
                strBuilder.AppendFormat(@"StackTrace:{0}", ex.StackTrace);
                strBuilder.AppendLine();
                strBuilder.AppendFormat(@"Source:{0}", ex.Source);
                strBuilder.AppendLine();
                // A null TargetSite is formatted as empty text after the colon.
                strBuilder.AppendFormat(@"TargetSite.Name:{0}", ex.TargetSite != null ? ex.TargetSite.Name : null);
            }

            Result<T> result = new Result<T>();
            result.Successed = false;
            result.Message = strBuilder.ToString();

            return result;
        }

        public static Result<T> MakeFail(String messageCode, String message)
        {
            Result<T> result = new Result<T>();
            result.Successed = false;
            result.MessageCode = messageCode;
            result.Message = message;

            return result;
        }

        /// <summary>
        /// Message stays null here; the code and its parameters carry the detail.
        /// </summary>
        public static Result<T> MakeFail(String messageCode, Dictionary<string, string> parameters)
        {
            Result<T> result = new Result<T>();
            result.Successed = false;
            result.MessageCode = messageCode;
            result.Parameters = parameters;

            return result;
        }
        #endregion

        #region Helper Function

        public Boolean IsSuccess()
        {
            return this.Successed;
        }

        public Boolean IsFail()
        {
            return !this.IsSuccess();
        }

        /// <summary>
        /// Compares the boxed value with null, so any value type counts as present. For example, a
        /// Result&lt;int&gt; holding 0 returns true.
        /// </summary>
        public Boolean HasValue()
        {
            return !Object.Equals(this.Value, null);
        }

        public Boolean HasMessageCode()
        {
            return !String.IsNullOrEmpty(this.MessageCode);
        }

        public Boolean HasMessage()
        {
            return !String.IsNullOrEmpty(this.Message);
        }

        public Boolean HasParameters()
        {
            // A null dictionary and an empty one both return false.
            return this.Parameters != null && this.Parameters.Count > 0;
        }
        #endregion
    }
}
