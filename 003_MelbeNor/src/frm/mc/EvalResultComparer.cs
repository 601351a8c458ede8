/*
 * Sorts CodeNameParam items by the number held in their Name text instead of by the text itself.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using MelbeNor.constant;
using System.Windows.Forms.DataVisualization.Charting;
using MelbeNor.beans.mc;

namespace MelbeNor.frm.mc
{
    class EvalResultComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // The cast throws for any other type, and double.Parse throws if a Name is not a
            // number in the current culture.
            double xx = double.Parse(((CodeNameParam)x).Name);
            double yy = double.Parse(((CodeNameParam)y).Name);

            // Comparing numbers puts "9" before "10", while comparing the strings would put "10"
            // first.
            return xx.CompareTo(yy);

            
        }
    }
}
