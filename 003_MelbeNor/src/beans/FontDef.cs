/*
 * Holds font settings: family, name, size (9 by default), bold and italic. Bold and italic are
 * also exposed as "Y"/"N" strings, so flags stored as text map onto the booleans.
 */
using System;

namespace MelbeNor.beans
{
    /// <summary>
    /// フォント情報
    /// </summary>
    public class FontDef
    {
        private double _size = 9;
        private string _familyName = "";
        private string _name = "";
        private bool _bold = false;
        private bool _italic = false;

		/// <summary>
		/// フォント情報を取得/設定します
		/// </summary>
		public string FamilyName
		{
			set
			{
				_familyName = value;
			}
			get
			{
				return _familyName;
			}
		}

		/// <summary>
		/// 名前を取得/設定します
		/// </summary>
		public string Name
		{
			set
			{
				_name = value;
			}
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// サイズを取得/設定します
		/// </summary>
		public double Size
		{
			set
			{
				_size = value;
			}
			get
			{
				return _size;
			}
		}

		/// <summary>
		/// 太字を取得/設定します
		/// </summary>
		public bool Bold
		{
			set
			{
				_bold = value;
			}
			get
			{
				return _bold;
			}
		}

		/// <summary>
		/// イタリックを取得/設定します
		/// </summary>
		public bool Italic
		{
			set
			{
				_italic = value;
			}
			get
			{
				return _italic;
			}
		}

		/// <summary>
		/// 太字状態を設定/取得します
		/// </summary>
		public string BoldString
		{
			set
			{
				// Only an exact "Y" sets the flag; any other text, including "y" or "", clears it,
				// and a null value throws on Equals.
				if (value.Equals("Y"))
				{
					_bold = true;
				}
				else
				{
					_bold =false;
				}
			}
			get
			{
				// Returns only "Y" or "N", so passing the result back through the setter keeps the
				// same flag.
				string wkStr = "N";
				if (_bold)
				{
					wkStr = "Y";
				}
				return wkStr;
			}
		}

		/// <summary>
		/// イタリック状態を設定/取得します
		/// </summary>
		public string ItalicString
		{
			set
			{
				// Follows the same rule as BoldString: an exact "Y" means true and anything else
				// means false.
				if (value.Equals("Y"))
				{
					_italic = true;
				}
				else
				{
					_italic = false;
				}
			}
			get
			{
				string wkStr = "N";
				if (_italic)
				{
					wkStr = "Y";
				}
				return wkStr;
			}
		}

	}
}
