/*
 * Fills a configuration template's {0} slot with a connection string, then applies optional
 * literal text substitutions in order; the class has only static members, and its private
 * constructor blocks instances.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.NHbn
{
    /// <summary>
    /// NHibernate 会话工厂配置模板
    /// </summary>
    public class NHbnSessionFactoryConfigTemplate
    {
        /// <summary>
        /// 生成配置文件内容
        /// </summary>
        /// <param name="configTemplateContent">配置文件模板内容</param>
        /// <param name="connectionString">数据库连接串</param>
        /// <returns>配置文件内容</returns>
        public static string GenerateConfigContent(string configTemplateContent, string connectionString)
        {
            return GenerateConfigContent(configTemplateContent, connectionString, new KeyValuePair<string, string>[] { });
        }

        /// <summary>
        /// 生成配置文件内容
        /// </summary>
        /// <param name="configTemplateContent">配置文件模板内容</param>
        /// <param name="connectionString">数据库连接串</param>
        /// <param name="parameters">参数</param>
        /// <returns>配置文件内容</returns>
        public static string GenerateConfigContent(string configTemplateContent, string connectionString, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            // string.Format reads every brace in the template as format syntax, so literal braces
            // must be written as {{ and }}, and a slot such as {1} throws FormatException.
            var configContent = string.Format(configTemplateContent, connectionString);

            foreach (var pair in parameters)
            {
                // Replacements run after formatting and one pair at a time, so they also change
                // text inside the connection string and each pair sees the previous pair's output;
                // e.g. "Db={0};Pool=$P$" with "srv" and ($P$, "5") gives "Db=srv;Pool=5".
                configContent = configContent.Replace(pair.Key, pair.Value);
            }

            return configContent;
        }

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private NHbnSessionFactoryConfigTemplate()
        {
        }
    }
}
