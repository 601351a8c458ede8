/*
 * Plain data holder that relates an item code and name to a basic analysis code and name and to a
 * standard item code and name. Every field starts as an empty string and is read and written
 * through its property without checks.
 */
namespace MelbeNor.beans
{
    public class ItemRelInfo
    {

        private string _itemCd = "";
        private string _itemName = "";
        private string _basicAnalyCd = "";
        private string _basicAnalyName = "";
        private string _stdCd = "";
        private string _stdName = "";

        public string StandardItemName
        {
            get { return _stdName; }
            set { _stdName = value; }

        }
        public string StandardItemCode
        {
            get { return _stdCd; }
            set { _stdCd = value; }

        }
        public string BasicAnalyName
        {
            get { return _basicAnalyName; }
            set { _basicAnalyName = value; }

        }

        public string BasicAnalyCd
        {
            get { return _basicAnalyCd; }
            set { _basicAnalyCd = value; }

        }


        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        public string ItemCd
        {
            get { return _itemCd; }
            set { _itemCd = value; }
        }
    }
}
