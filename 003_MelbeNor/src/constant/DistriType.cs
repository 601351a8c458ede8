/*
 * Fixed set of distribution kinds, each a shared static instance carrying its display name.
 * Because the constructor is private, no other instances can be made outside the class, and Equals
 * compares them by that name.
 */
using System;

namespace MelbeNor.constant
{
    public class DistriType
    {
        
        private string _type;

        // 分布インスタンスの宣言
        public readonly static DistriType NORMAL = new DistriType("正規分布");
        public readonly static DistriType UNIFY = new DistriType("一様分布");
        public readonly static DistriType YES_NO = new DistriType("Yes-No分布");
        public readonly static DistriType TRIANGLE = new DistriType("三角分布");
        public readonly static DistriType POIS = new DistriType("ポアソン分布");
        public readonly static DistriType EXP = new DistriType("指数分布");
        public readonly static DistriType NOT_DEF = new DistriType("未定義");


        /**
         * コンストラクタ
         */
        private DistriType(string type) {
            _type = type;
        }

        /**
         * eqalsメソッド<br>
         * @param src 対象クラス
         * @return str true 一致<br>
         * 　　　　　 false 不一致<br
         */
        public bool Equals(DistriType src)
        {
            // Compares the names, so a null argument throws. This overload leaves
            // object.Equals(object) in place, and == still compares references.
            return src._type.Equals(_type);
        }
        /**
         * @return type を戻します。
         */
        public String Name
        {
            get { return _type; }
        }

    }

}
