/*
 * Writes an item to a folder on disk. The serialized item goes to Item.xml, followed by its
 * optional template, one template file per sub-item and, optionally, its mark-file resources in a
 * MarkFiles subfolder. When isCryp is true, each XML or XSL file is DES-encrypted into a file
 * named by ItemFileNameCryptNaming right after it is written, and the plain file is then deleted,
 * so only the encrypted copy is left. The single static method runs these steps in a fixed order
 * and creates missing folders first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelleRio.Support.XML;
using System.IO;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Support.Functions;
using TelleRio.Support.Functions.Security;
using System.Linq;

namespace TelleRio.Biz.Model.Item.Utils
{
    public class ItemStorageHelper
    {
        /// <summary>
        /// The three dictionaries go unchanged to ItemSerializer.Serialize. If writeResource is
        /// false, the MarkFiles folder and its contents are skipped.
        /// </summary>
        public static void ExtarctItemDataToLocalStorage(Item item, string path, 
            bool writeResource = true, 
            IDictionary<string, string> itemAttributeNameSidRefers = null,
            IDictionary<string, string> subItemAttributeNameSidRefers = null,
            IDictionary<string, string> interactionAttributeNameSidRefers = null,
            bool isCryp=false
            ) {

            // File.WriteAllText does not create directories, so the target folder must exist
            // before any file is written.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            ItemSerializer itemSerializer = new ItemSerializer();
            String itemXmlContent = itemSerializer.Serialize(item, itemAttributeNameSidRefers, subItemAttributeNameSidRefers, interactionAttributeNameSidRefers);
            File.WriteAllText(Path.Combine(path, "Item.xml"), itemXmlContent, Encoding.UTF8);
            if (isCryp)
            {
                // Encryption reads the plain file that was just written, so the delete can only
                // come after it.
                DES.EncryptToFileFromFile(
                Path.Combine(path, "Item.xml"), 
                ItemFileNameCryptNaming.FormatEncryptFilePath(Path.Combine(path, "Item.xml")), 
                DES.DefaultKey, DES.DefaultIV);
                File.Delete(Path.Combine(path, "Item.xml"));
            }
  

            if (item.HasTemplate)
            {
                // The template file is written only when HasTemplate is true. Otherwise no
                // ItemTemplate.xsl is produced.
                File.WriteAllText(Path.Combine(path, "ItemTemplate.xsl"), item.GetTemplate(1),Encoding.UTF8);
                if (isCryp)
                {
                    DES.EncryptToFileFromFile(Path.Combine(path, "ItemTemplate.xsl"), 
                        ItemFileNameCryptNaming.FormatEncryptFilePath(Path.Combine(path, "ItemTemplate.xsl")), 
                        DES.DefaultKey, DES.DefaultIV);
                    File.Delete(Path.Combine(path, "ItemTemplate.xsl"));
                }
            }

            if (item.SubItems.Count > 0)
            {
                // The counter starts at 1 and follows enumeration order. The first sub-item's
                // template goes to SubItemTemplate_1.xsl, the second to SubItemTemplate_2.xsl, and
                // so on.
                int counter = 1;
                foreach (var subItem in item.SubItems) {
                    File.WriteAllText(Path.Combine(path, String.Format("SubItemTemplate_{0}.xsl", counter)), subItem.GetTemplate(),Encoding.UTF8);
                    if (isCryp)
                    {
                        DES.EncryptToFileFromFile(Path.Combine(path, String.Format("SubItemTemplate_{0}.xsl", counter)),
                            ItemFileNameCryptNaming.FormatEncryptFilePath(Path.Combine(path, String.Format("SubItemTemplate_{0}.xsl", counter))), 
                        DES.DefaultKey, DES.DefaultIV);
                        File.Delete(Path.Combine(path, String.Format("SubItemTemplate_{0}.xsl", counter)));
                    }
                    counter++; 
                }
            }
            if (writeResource)
            {
                String markFilePath = Path.Combine(path, "MarkFiles");
                if (!Directory.Exists(markFilePath))
                {
                    Directory.CreateDirectory(markFilePath);
                }

                // Only resources whose Type, cast to ItemResourceType, is FileOperationMarkFile
                // are written. All other resources are skipped.
                foreach (var markFileResource in item.Resources.Where(x => (ItemResourceType)x.Type == ItemResourceType.FileOperationMarkFile))
                {
                    // The extension is lower-cased before the test, so ".XML" also counts as XML.
                    // Without encryption, or for a non-XML file, the raw bytes are written as Name
                    // plus Extension.
                    if (!isCryp || (markFileResource.Extension.ToLower() != ".xml"))
                    {
                        File.WriteAllBytes(Path.Combine(markFilePath, markFileResource.Name + markFileResource.Extension), markFileResource.Data);
                    }
                    else {
                        // An XML mark file is first staged as tempScore.xml.
                        // ItemScoreFileCryptUtils then encrypts it into Name.xml inside MarkFiles,
                        // and the staging file is deleted.
                        string tempXMLFile = Path.Combine(markFilePath, "tempScore.xml");
                        File.WriteAllBytes(tempXMLFile, markFileResource.Data);
                        ItemScoreFileCryptUtils.EncryptOfItemXmlFile(tempXMLFile, markFilePath, markFileResource.Name + ".xml");
                        File.Delete(tempXMLFile);
                    }
                }
            }
        }
    }
}
