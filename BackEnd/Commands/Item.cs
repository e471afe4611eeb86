/*
 * Command of 001 Biz.Model: render an item to HTML through its XSL template. The item XML is read
 * with ItemSerializer, its package (Item.xml, ItemTemplate.xsl, SubItemTemplate_n.xsl) is written
 * to a folder under ItemViewDir (App.config; empty: the temp folder) and transformed to
 * ItemView1.html, which is printed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using TelleRio.Biz.Model.Item.Utils;

namespace BackEnd
{
    internal static partial class Program
    {
        private static int ItemView(string[] args)
        {
            TelleRio.Biz.Model.Item.Item item = new ItemSerializer().DeSerialize(File.ReadAllText(args[0]));
            string root = ConfigurationManager.AppSettings["ItemViewDir"];
            string dir = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(root) ? Path.GetTempPath() : root, item.SID));
            ItemStorageHelper.ExtarctItemDataToLocalStorage(item, dir);
            ItemViewGenerator.GenerateItemHtmlView(dir, "ItemView1.html", new Dictionary<string, string>());
            Console.WriteLine(File.ReadAllText(Path.Combine(dir, "ItemView1.html")));
            return 0;
        }
    }
}
