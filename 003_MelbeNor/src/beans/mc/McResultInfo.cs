namespace MelbeNor.beans.mc {
	/// <summary>
	/// ①の画面の単位行データ1行分の内容を管理
	/// </summary>
	public class McResultInfo {
		// 内部管理データ
		private int _mcKey = 0;			// モデルcd	
		private int _sampleCnt = 0;		//	標本数
		private string _mcName = "";	//	モデル目的
		private string _mcCmt = "";		//	モデルコメント
		private string _crtDt = "";             // 作成日

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mcName">モデル目的</param>
		/// <param name="mcCmt">モデルコメント</param>
		/// <param name="mcKey">モデルKey</param>
		public McResultInfo(string mcName, string mcCmt, int mcKey) {
			// Only the purpose, comment and key are set here; the sample count stays 0 and the
			// creation date stays empty until their setters are called.
			this._mcName = mcName;
			this._mcCmt = mcCmt;
			this._mcKey = mcKey;
		}

		#endregion

		#region プロパティ

		#region getter/setter

		/// <summary>
		/// 標本数   setを呼ぶ前にgetを実施した際はデフォルト値 0 が返る。
		/// </summary>
		public int SamplesCount {
			get { return _sampleCnt; }
			set { _sampleCnt = value; }
		}

                /// <summary>
                /// 作成日   setを呼ぶ前にgetを実施した際は空文字が返る。
                /// </summary>
                public string CreatedDate
                {
                    get { return _crtDt; }
                    set { _crtDt = value; }
                }

		/// <summary>
		/// モデルキー
		/// </summary>
		public int McKey {
			// The key, purpose and comment have no setters, so they are fixed once the row is
			// constructed.
			get { return _mcKey; }
		}

		/// <summary>
		/// モデル名
		/// </summary>
		public string McName {
			get { return _mcName; }
		}
		
		/// <summary>
		/// モデルコメント
		/// </summary>
		public string McComment {
			get { return _mcCmt; }
		}

		#endregion

		#endregion
	}
}
