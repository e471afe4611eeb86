/*
 * Resource file name built from a SID and a family name: ResourceSID maps onto the inherited name
 * without extension, and ResourceFamilyName onto the extension.
 */
namespace TelleRio.Biz.Model.Resource
{
	using TelleRio.Infrastructure.DataType;

	public class SIDResourceFileNaming : ResourceFileNaming
	{
		#region 静态方法
		public static SIDResourceFileNaming MakeFromFileName(string fileName)
		{
			return new SIDResourceFileNaming(fileName);
		}
		public static string MakeToFileName(string resourceSID, string resourceFamilyName)
		{
			// Formats the name through the inherited FormatToFileName without building an object.
			return FormatToFileName(resourceSID, resourceFamilyName);
		}
		public static SIDResourceFileNaming Make(string resourceSID, string resourceFamilyName)
		{
			return new SIDResourceFileNaming(resourceSID, resourceFamilyName);
		} 
		#endregion

		#region 属性重载
		public string ResourceSID
		{
			get
			{
				return base.FileNameWithoutExtension;
			}
			set
			{
				base.FileNameWithoutExtension = value;
			}
		}

		public string ResourceFamilyName
		{
			get
			{
				return base.FileExtension;
			}
			set
			{
				base.FileExtension = value;
			}
		} 
		#endregion

		#region 构造函数
		public SIDResourceFileNaming(string resourceSID, string resourceFamilyName)
		{
			this.ResourceSID = resourceSID;
			this.ResourceFamilyName = resourceFamilyName;
		}
		/// <summary>
		/// Parses an existing file name through the base constructor, so ResourceSID and
		/// ResourceFamilyName read back whatever parts the base split out.
		/// </summary>
		public SIDResourceFileNaming(string fileName)
			: base(fileName)
		{
		} 
		#endregion
	}
}
