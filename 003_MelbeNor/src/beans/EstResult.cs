using System.Collections.Generic;

namespace MelbeNor.beans
{
    /// <summary>
    /// EsitReader로부터 읽어온 내용의 Wrapper <br />
    /// 현황파일 하나당 하나의 인스턴스가 생성됨, SheetContent의 목록으로 구성됨, 시트는 1시트 1인스턴스임
    /// </summary>
    public class EstResult
    {
        private string _name;
        private List<SheetContent> _sheets;
        private int _seqNo;

        ~EstResult()
        {
        }

        /// <summary>
        /// EstResult 생성자 <br />
        /// 시트명, 시트순번 설정, List 초기화
        /// </summary>
        /// <param name="name">시트명</param>
        /// <param name="seq">시트순서</param>
        public EstResult(string name, int seq)
        {
            this._name = name;
            this._seqNo = seq;
            // The list is created here so AddSheet and GetSheets never find it null.
            this._sheets = new List<SheetContent>();
        }

        /// <summary>
        /// 시트내용을 리턴한다.
        /// </summary>
        /// <returns>시트내용</returns>
        public List<SheetContent> GetSheets()
        {
            // This returns the internal list itself, so whatever a caller adds, removes or
            // reorders changes this result too.
            return _sheets;
        }

        /// <summary>
        /// SheetContent를 추가하는 메서드, SheetContent의 Wrapper격임
        /// </summary>
        /// <param name="shtContent">SheetContent</param>
        public void AddSheet(SheetContent shtContent)
        {
            // Sheets are kept in the order they are added, and nothing here rejects null or
            // duplicate entries.
            _sheets.Add(shtContent);
        }

        /// <summary>
        /// 결과명을 리턴하는 프로퍼티
        /// <value>결과명</value>
        /// </summary>
        public string ResultName
        {
            get { return this._name; }
        }

        /// <summary>
        /// 시트순번을 리턴하는 프로퍼티
        /// <value>시트순번</value>
        /// </summary>
        public int SeqNo
        {
            get { return this._seqNo; } 
        }
    }
}
