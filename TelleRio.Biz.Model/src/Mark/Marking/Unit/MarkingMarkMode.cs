/*
 * Static helpers for the Automatic/Manual mark mode: conversion between the enum and its integer
 * values, and display text in English or, by default, Chinese.
 */
using TelleRio.Infrastructure.DataType;


namespace TelleRio.Biz.Model.Mark.Marking.Unit {
	public class MarkingMarkMode {

		#region 属性

		public static int AutomaticIntValue {
			get {
				return ConvertToInteger(MarkModeValue.Automatic);
			}
		}

		public static int ManualIntValue {
			get {
				return ConvertToInteger(MarkModeValue.Manual);
			}
		}

		#endregion

		#region 方法


		public static string FormatToString(
			MarkModeValue markModeValue,
			LanguageFamily languageFamily = null
		) {
			// A null language falls back to Zh, so every language other than En gets the Chinese
			// labels.
			if (languageFamily == null) {
				languageFamily = LanguageFamily.Zh;
			}

			// In either language, values outside the two members give an empty string.
			if (languageFamily.Equals(LanguageFamily.En)) {
				switch (markModeValue) {
					case MarkModeValue.Automatic:
						return "Automatic";
					case MarkModeValue.Manual:
						return "Manual";
					default:
						return string.Empty;
				}
			} else {
				switch (markModeValue) {
					case MarkModeValue.Automatic:
						return "自动的";
					case MarkModeValue.Manual:
						return "手动的";
					default:
						return string.Empty;
				}
			}
		}

		public static int ConvertToInteger(MarkModeValue markModeValue) {
			return (int)markModeValue;
		}

		public static MarkModeValue ConvertFromInteger(int markModeValue) {
			// The cast is unchecked, so 0 or 3 yields a value that is neither Automatic nor
			// Manual.
			return (MarkModeValue)markModeValue;
		}

		#endregion

		#region 枚举

		public enum MarkModeValue {
			Automatic = 1,
			/// <summary>
			/// Manual follows Automatic and is therefore 2.
			/// </summary>
			Manual,
		}

		#endregion
	}
}
