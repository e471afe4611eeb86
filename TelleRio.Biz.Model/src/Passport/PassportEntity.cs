/*
 * Holds one account's sign-in and identity data and turns that data into strings for storage or
 * display. Each nullable time is rendered as fourteen digits in DateTimeFormat, or as an empty
 * string when it is null. Password hashing concatenates the plain password with a salt, which is
 * the SID when called on an instance, then hashes the result with MD5 and writes it as lowercase
 * hex. DeterminLoginModeByCode picks the login mode from the shape of the entered account text.
 */
using TelleRio.Infrastructure.DataType;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace TelleRio.Biz.Model.Passport
{
    /// <summary>
    /// 表示一个通行证实体。
    /// </summary>
    [Serializable]
    public sealed class PassportEntity
    {
        private string sid = null;
        private string password = null;
        private string encPassword = null;
        private string code = null;
        private string email = null;
        private DateTime? emailCheckTime = null;
        private string mobile = null;
        private DateTime? mobileCheckTime = null;
        private int? idType = null;
        private string id = null;
        private string name = null;
        /// <summary>
        /// Plain int rather than bool: Locked treats only the value 1 as locked, so any other
        /// value, such as 2, reads as unlocked.
        /// </summary>
        private int _lock = 0;
        private string lockReason = null;
        private DateTime? createTime = null;
        private DateTime? modifyTime = null;

        /// <summary>
        /// 获取或设置 Sid。
        /// </summary>
        public string Sid { get { return this.sid; } set { this.sid = value; } }

        /// <summary>
        /// 获取或设置 Password（密码）。
        /// </summary>
        public string Password { get { return this.password; } set { this.password = value; } }
        /// <summary>
        /// 获取或设置 EncPassword（加密密码）。
        /// </summary>
        public string EncPassword { get { return this.encPassword; } set { this.encPassword = value; } }

        /// <summary>
        /// 获取或设置 Code（账号）。
        /// </summary>
        public string Code { get { return this.code; } set { this.code = value; } }

        /// <summary>
        /// 获取或设置 Email（邮箱）。
        /// </summary>
        public string Email { get { return this.email; } set { this.email = value; } }
        /// <summary>
        /// 获取或设置 EmailCheckTime（邮箱验证时间）。
        /// </summary>
        public DateTime? EmailCheckTime { get { return this.emailCheckTime; } set { this.emailCheckTime = value; } }

        /// <summary>
        /// 获取或设置 Mobile（手机号）。
        /// </summary>
        public string Mobile { get { return this.mobile; } set { this.mobile = value; } }
        /// <summary>
        /// 获取或设置 MobileCheckTime（手机号验证时间）。
        /// </summary>
        public DateTime? MobileCheckTime { get { return this.mobileCheckTime; } set { this.mobileCheckTime = value; } }

        /// <summary>
        /// 获取或设置 IdType（证件类型）。
        /// </summary>
        public int? IdType { get { return this.idType; } set { this.idType = value; } }
        /// <summary>
        /// 获取或设置 Id（证件号码）。
        /// </summary>
        public string Id { get { return this.id; } set { this.id = value; } }
        /// <summary>
        /// 获取或设置 Name（名称）。
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }


        /// <summary>
        /// 获取或设置 Lock（锁定类型编码 0：未锁，1：锁定）。
        /// </summary>
        public int Lock { get { return this._lock; } set { this._lock = value; } }
        /// <summary>
        /// 获取状态数否被锁定，True: 被锁定，False: 未锁定.
        /// </summary>
        public bool Locked { get { return this.Lock == 1; } }
        /// <summary>
        /// 获取或设置 LockReason（锁定原因）。
        /// </summary>
        public string LockReason { get { return this.lockReason; } set { this.lockReason = value; } }

        /// <summary>
        /// 获取或设置 CreateTime（创建时间）。
        /// </summary>
        public DateTime? CreateTime { get { return this.createTime; } set { this.createTime = value; } }
        /// <summary>
        /// 获取或设置 ModifyTime（修改时间）。
        /// </summary>
        public DateTime? ModifyTime { get { return this.modifyTime; } set { this.modifyTime = value; } }

        /// <summary>
        /// 定义时间格式。
        /// </summary>
        public static readonly string DateTimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// 获取代表 EmailCheckTime 的字符串。
        /// </summary>
        /// <returns></returns>
        public string GetEmailCheckTimeStr() { return this.EmailCheckTime == null ? "" : ((DateTime)this.EmailCheckTime).ToString(DateTimeFormat); }
        /// <summary>
        /// 获取代表 MobileCheckTime 的字符串。
        /// </summary>
        /// <returns></returns>
        public string GetMobileCheckTimeStr() { return this.MobileCheckTime == null ? "" : ((DateTime)this.MobileCheckTime).ToString(DateTimeFormat); }
        /// <summary>
        /// 获取代表 IdType 的字符串。
        /// </summary>
        /// <returns></returns>
        public string GetIdTypeStr() { return this.IdType == null ? "" : this.IdType.ToString(); }
        /// <summary>
        /// 获取代表 CreateTime 的字符串。
        /// </summary>
        /// <returns></returns>
        public string GetCreateTimeStr() { return this.CreateTime == null ? "" : ((DateTime)this.CreateTime).ToString(DateTimeFormat); }
        /// <summary>
        /// 获取代表 ModifyTime 的字符串。
        /// </summary>
        /// <returns></returns>
        public string GetModifyTimeStr() { return this.ModifyTime == null ? "" : ((DateTime)this.ModifyTime).ToString(DateTimeFormat); }

        /// <summary>
        /// 加密当前实体对象的密码。
        /// </summary>
        /// <returns></returns>
        public string EncryptPassword()
        { 
            // Uses the account's SID as the salt, so the same password gives a different hash for
            // each account. Sid must therefore be set before this is called.
            return PassportEntity.EncryptPassword(this.Password, this.Sid); 
        }

        /// <summary>
        /// 加密密码。
        /// </summary>
        /// <param name="password"></param>
        /// <param name="salt"></param>
        /// <returns></returns>
        public static string EncryptPassword(string password, string salt)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();

            // String concatenation treats a null password or salt as empty. Encoding.Default
            // decides which bytes are hashed, so the result depends on that encoding as well as on
            // the text.
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(password + salt));

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // MD5 produces 16 bytes and each becomes two lowercase hex digits, so the result
                // is always 32 characters long.
                builder.Append(hash[i].ToString("x2"));
            }

            return builder.ToString();
        }
        /// <summary>
        /// 根据用户名确定用户登录模式。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static PassportLoginModes DeterminLoginModeByCode(string code)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d+$");
            System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
            // Checked in order: all digits wins first, so "12345" gives MobileByPassword even
            // though it could also be an account code. A null code makes Regex.IsMatch throw
            // ArgumentNullException.
            if (regex.IsMatch(code))
            {
                return PassportLoginModes.MobileByPassword;
            }
            else if (regex1.IsMatch(code))
            {
                return PassportLoginModes.EmailByPassword;
            }
            else
            {
                // Anything else, including an empty string, falls back to login by account code.
                return PassportLoginModes.CodeByPassword;
            }
        }
    }
}
