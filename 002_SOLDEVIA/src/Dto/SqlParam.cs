/*
 * Holds one named SQL parameter as a string with a one-letter type code and an ignore-empty flag.
 * Values of the string type are read back with single quotes doubled.
 */
using System;

namespace SOLDEVIA.Dto
{
    /// <summary>
    /// パラメータを作成する
    /// </summary>
    public class SqlParam 
    {
       

        /// <summary>
        /// 型文字列
        /// </summary>
        public const String TYPE_STRING = "S";
        /// <summary>
        /// 型数値
        /// </summary>
        public const String TYPE_NUMBER = "N";
        /// <summary>
        /// 型日付
        /// </summary>
        public const String TYPE_DATE = "D";

        /// <summary>
        /// Gives an empty string parameter, and IgnoreEmpty keeps its field default of true.
        /// </summary>
        public SqlParam()
        {
            value = "";
            _name = "";
            type = TYPE_STRING;
        }

        public SqlParam(String name, String val, String type = TYPE_STRING, bool bIgnoreEmpty = true)
        {
            this._name = name;
            this.value = val;
            this.type = type;

            this._bIgnoreEmpty = bIgnoreEmpty;
        }

        private String _name;
        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }


        private String value;
  
        public String Value
        {
            get 
            {
                String result = this.value;

                // Escaping is applied on every read from the raw stored value: "O'Brien" reads as
                // "O''Brien", while N and D values come back unchanged. Storing a read value and
                // reading it again doubles once more, giving "O''''Brien". A null value with type
                // S throws on Replace.
                if (this.type.Equals(TYPE_STRING))
                {
                    //単一引用符をエスケープ処理を指定
                    result = result.Replace("'", "''");
                }

                return result;
            }
            set { this.value = value; }
        }

        private String type;

        public String Type
        {
            get { return type; }
            set { type = value; }
        }
        private bool _bIgnoreEmpty = true;

        //SelectのWhere条件とした時 値が空だったら、パラメータに追加しない
        public bool IgnoreEmpty
        {
            set { _bIgnoreEmpty = value; }
            get { return _bIgnoreEmpty; }
        }

    }
}
