/*
 * Holds one border definition made of a color and an integer style. The color can come from a
 * Color value or from an 8-character hex string read as alpha, red, green and blue pairs.
 */
using System;
using System.Drawing;

namespace MelbeNor.beans
{
    public class XlsBorderDef
    {
        private Color _clr = Color.White;
        private int _sty;

        public XlsBorderDef()
        {
            _sty = 0;
            SetColor("00FFFFFF");
        }

        public XlsBorderDef(string rgb,int sty)
        {
            _sty = sty;
            SetColor(rgb);
        }

        public XlsBorderDef(Color clr,int sty)
        {
            _clr = clr;
            _sty = sty;
        }

        public Color Color
        {
            get { return _clr; }
        }

        public int Style
        {
            get { return _sty; }
        }

        /// <summary>
        /// Reads fixed two-digit hex pairs, so "00FFFFFF" gives alpha 0 and red, green and blue
        /// 255, which is fully transparent white. A null or blank string keeps the current color.
        /// Shorter input makes Substring throw.
        /// </summary>
        private void SetColor(string rgb)
        {
            if(rgb != null && rgb.Trim().Length > 0 )
            {
                int alpha = Convert.ToInt32( rgb.Substring(0, 2),16);
                int r = Convert.ToInt32( rgb.Substring(2, 2),16);
                int g = Convert.ToInt32( rgb.Substring(4, 2),16);
                int b = Convert.ToInt32(rgb.Substring(6, 2), 16);
                _clr = Color.FromArgb(alpha,r,g,b);
            }
        }
    }
}
