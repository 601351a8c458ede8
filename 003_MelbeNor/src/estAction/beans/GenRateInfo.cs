/*
 * Holds one ratio, a numerator over a denominator, with display names, a list of denominator
 * values, and a worksheet and row. Only SetCurrentRate computes anything. The other members just
 * store values.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace MelbeNor.estAction.beans
{
	internal class GenRateInfo
	{
		private String m_title = "";
		
		/// <summary>
		/// Defaults to 0.0 and is changed only by SetCurrentRate.
		/// </summary>
		private double currentRate;

		private String m_currentDeno;
		private String m_currentNume;
		private String m_denoName;
		private String m_numeName;
		private double[] m_denoList;
		
		/// <summary>
		/// Falls back to the numerator name while no title has been set, because m_title starts as
		/// an empty string.
		/// </summary>
		public string Title {
			get { 
				String ret = m_title;
				if(m_title.Length == 0) {
					ret = m_numeName;
				}
				return ret;
			}
			set { 
				m_title = value; 
			}
		}
		public double[] DenoList {
			get { return m_denoList; }
			set { m_denoList = value; }
		}




		private Worksheet m_denoSht;
		private int m_denoRow;
		
		
		/// <summary>
		/// Parses both strings as doubles and stores nume divided by deno. For example, "3" and "4"
		/// give 0.75.
		/// </summary>
		public void SetCurrentRate(string nume, string deno) {
			try {
				double numeD = Double.Parse(nume);
				double denoD = Double.Parse(deno);
				
				// Reset first so that a zero denominator, such as "3" over "0", leaves 0.0 instead
				// of dividing.
				currentRate = 0.0;
				if(denoD != 0.0)
					currentRate = numeD/denoD;
			}catch(Exception) {
				currentRate = 0.0;
			}
		}
		public double GetCurrentRate() {
			return currentRate;
		}
		
		public String currentDeno {
			set { m_currentDeno = value; }
			get { return m_currentDeno; }
		}
		public String CurrentNume {
			set { m_currentNume = value; }
			get { return m_currentNume; }
		}
		public String DenoName {
			set { m_denoName = value; }
			get { return m_denoName; }
		}
		public String NumeName {
			set { m_numeName = value; }
			get { return m_numeName; }
		}
		public Worksheet DenoSht {
			set { m_denoSht = value; }
			get { return m_denoSht; }
		}
		public int DenoRow {
			set { m_denoRow = value; }
			get { return m_denoRow; }
		}
	}
}
