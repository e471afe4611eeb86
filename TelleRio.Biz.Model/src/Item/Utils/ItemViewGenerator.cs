/*
 * Renders an item to HTML with Saxon XSLT. GenItemViewData unpacks the item into a folder named
 * after its SID. Then, for views 1 to ViewCount, it writes that view's template to
 * ItemTemplate.xsl, transforms Item.xml through it with GenerateItemHtmlView into
 * ItemView{n}.html, and reads the HTML back. The joined HTML also becomes the item's PlainText.
 */
namespace TelleRio.Biz.Model.Item.Utils
{
	using Saxon.Api;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.IO;

	public static class ItemViewGenerator
	{
		#region 静态方法
		public static string[] GenItemViewData(Item item, string itemViewDataStoragePath)
		{
			//将开放SID的item数据解压到指定的目录
			string outputPath = Path.Combine(itemViewDataStoragePath, item.SID.ToString());
			ItemStorageHelper.ExtarctItemDataToLocalStorage(item, outputPath);

			//模板生成
			int viewcount = item.ViewCount;
			List<string> itemViews = new List<string>();
			for (int i = 1; i <= viewcount; i++)
			{
				Dictionary<string, string> templateParams = new Dictionary<string, string>();
				string viewFile = string.Format("ItemView{0}.html", i);
				// The shared ItemTemplate.xsl is overwritten on each pass, so it must be written
				// before the transform that reads it. ViewCount 2 gives ItemView1.html and
				// ItemView2.html. ViewCount 0 gives an empty array and a PlainText made from an
				// empty string.
				File.WriteAllText(Path.Combine(outputPath, "ItemTemplate.xsl"), item.GetTemplate(i), Encoding.UTF8);
				GenerateItemHtmlView(outputPath, viewFile, templateParams);
				string viewcontent = File.ReadAllText(Path.Combine(outputPath, viewFile), System.Text.Encoding.UTF8);
				itemViews.Add(viewcontent);
			}
			//生成plainText;
			item.PlainText = String.Join(string.Empty, itemViews).ToHtmlPlainText();
			return itemViews.ToArray();
		}
		/// <summary>
		/// 向指定的文件夹内生成子项的视图界面文件
		/// </summary>
		/// <param name="localStoragePath"></param>
		/// <param name="htmlFileName"></param>
		/// <param name="templateParams"></param>
		public static void GenerateItemHtmlView(string localStoragePath, string htmlFileName,
			IDictionary<string, string> templateParams)
		{
			try
			{
				string xmlFile = Path.Combine(localStoragePath, "Item.xml");
				string xslFile = Path.Combine(localStoragePath, "ItemTemplate.xsl");
				string outputfile = Path.Combine(localStoragePath, htmlFileName);

				Processor processor = new Processor();
				XdmNode inputXml = processor.NewDocumentBuilder().Build(new Uri(xmlFile));

				XsltTransformer transformer = processor.NewXsltCompiler().Compile(
					new Uri(xslFile)
					).Load();

				transformer.InitialContextNode = inputXml;

				//设置模板参数
				foreach (KeyValuePair<string, string> item in templateParams)
				{
					// Each entry becomes a stylesheet parameter in no namespace holding a string
					// atomic value. A null dictionary makes the loop throw NullReferenceException.
					transformer.SetParameter(new QName("", "", item.Key),
						new XdmAtomicValue(item.Value)
						);
				}

				Serializer serializer = new Serializer();
				serializer.SetOutputFile(outputfile);
				transformer.Run(serializer);
			}
			catch (Exception)
			{
				throw;
			}
		} 
		#endregion
	}
}
