/*
 * Holds a name and a value that are fixed by the constructor and exposed only through the
 * read-only Name and Value properties.
 */
using System;

namespace MelbeNor.beans.mc
{
    public class CodeNameParam
    {

        private string _name = "";
        private string _value = "";

        public CodeNameParam(string nm, string val)
        {
            _name = nm;
            _value = val;
        }

        /**
         * @return name を戻します。
         */
        public String Name
        {
            get { return _name; }
        }
        /**
         * @return value を戻します。
         */
        public String Value
        {
            get { return _value; }
        }

    }
}
