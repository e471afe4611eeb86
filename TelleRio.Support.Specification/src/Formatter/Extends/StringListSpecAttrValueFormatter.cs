/*
 * Turns an attribute value into a list of normalised strings by splitting its text on commas and
 * passing each piece through GetFormatterString. The boolean switches, set to defaults in the
 * constructor, choose which normalisation steps run. ConvertToList does the same split with no
 * normalisation.
 */
using TelleRio.Support.Specification.Define;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Support.Specification.Formatter.Extends {

	public class StringListSpecAttrValueFormatter : SpecAttrValueFormatterBase {
		// New Region: Property
		private bool _ignoreFullWidth;
		private bool _isTrim;
		private bool _noPunctuation;
		private bool _onlyOneWhitespace;
		private bool _noWhitespace;
		private bool _caseSensitive;
		/// <summary>
		/// This field is static and shared by all instances, so Format and ConvertToList always
		/// split on commas.
		/// </summary>
		private static char StringListSplitChar = ',';
		#region Getter Setter
		// New Region: PropertyMethod
		public bool IgnoreFullWidth { get { return _ignoreFullWidth; } set { _ignoreFullWidth = value; } }
		public bool IsTrim { get { return _isTrim; } set { _isTrim = value; } }
		public bool NoPunctuation { get { return _noPunctuation; } set { _noPunctuation = value; } }
		public bool OnlyOneWhitespace { get { return _onlyOneWhitespace; } set { _onlyOneWhitespace = value; } }
		public bool NoWhitespace { get { return _noWhitespace; } set { _noWhitespace = value; } }
		public bool CaseSensitive { get { return _caseSensitive; } set { _caseSensitive = value; } }
		#endregion Getter Setter

		public StringListSpecAttrValueFormatter() {
			IgnoreFullWidth = true;
			IsTrim = true;
			NoPunctuation = false;
			NoWhitespace = false;
			OnlyOneWhitespace = true;
			CaseSensitive = false;
		}

		public override object Format(ISpecAttrValue attrValue) {
			var value = string.Empty;
			// A null calculated value becomes the empty string, which splits into one empty entry,
			// so the result is [""] and not an empty list.
			if (attrValue.GetCalcValue() != null) {
				value = attrValue.GetCalcValue().ToString();
			}
			var strings = value.Split(StringListSplitChar).ToList();
			var ret = new List<string>();
			foreach (var str in strings) {
				ret.Add(GetFormatterString(str));
			}
			return ret;
		}

		/// <summary>
		/// The steps run in a fixed order: full-width folding, trimming, punctuation removal, space
		/// removal, whitespace collapsing, and lower-casing last. With the defaults, " Red" becomes
		/// "red".
		/// </summary>
		public string GetFormatterString(string input) {
			if (IgnoreFullWidth) {
				input = Functions.StringHelper.IgnoreFullWidth(input);
			}
			if (IsTrim) {
				input = input.Trim();
			}
			if (NoPunctuation) {
				input = Functions.StringHelper.NoPunctuation(input);
			}
			if (NoWhitespace) {
				// Only the ASCII space is removed here; tabs and other whitespace remain.
				input = input.Replace(" ", "");
			}
			if (OnlyOneWhitespace) { input = Functions.StringHelper.OnlyOneWhitespace(input); }
			if (!CaseSensitive) {
				input = input.ToLower();
			}
			return input;
		}

		public object ConvertToList(ISpecAttrValue attrValue) {
			var value = string.Empty;
			if (attrValue.GetCalcValue() != null) {
				value = attrValue.GetCalcValue().ToString();
			}
			var strings = value.Split(StringListSplitChar).ToList();
			var ret = new List<string>();
			foreach (var str in strings) {
				ret.Add(str);
			}
			return ret;
		}
	}
}
