/*
 * Declares an abstract base type whose subclasses must each supply a string SID through GetSID.
 */
using System.Data.Sql;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;


namespace TelleRio.Biz.Model.Item
{
    public abstract class ItemBase
    {	
	
		public abstract string GetSID();

		public ItemBase()
		{
		}
	}
}
