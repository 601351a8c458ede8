/*
 * Holds one file's import result: the company name, the unit, and one ImportPiData per period
 * index, all filled through ImportData. An "ACC" code sets a period's end month and derives its
 * start month. Other codes become FqItemData values, rescaled into this object's unit and stored
 * under the period at that index, with the list growing on demand. After loading,
 * DeleteUnusedItems uses the code model to reconcile each parent item against its children, and
 * MergeItemWithItemCode forwards to every period.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelbeNor.beans
{
    public class FqImportData
    {
        private IfCodeConvertModel _mdl;
        private string _companyName="";
        /// <summary>
        /// Each imported value is multiplied by its own unit and divided by this value; for
        /// example, 5 at unit 1000 with _unitValue 1000000 is stored as 0.005.
        /// </summary>
        private double _unitValue=1.0d;
        private List<ImportPiData> _piList = new List<ImportPiData>();
        private string _unitName = "";

        public FqImportData(IfCodeConvertModel mdl)
        {
            _mdl = mdl;
        }
        public void MergeItemWithItemCode()
        {
            for (int i = 0; i < _piList.Count; i++)
            {
                _piList[i].MergeItemWithItemCode();
            }

        }
        public void DeleteUnusedItems()
        {
            for (int i = 0; i < _piList.Count; i++)
            {
                DeleteUnusedItems(_piList[i],_mdl);
            }
        }
        /// <summary>
        /// Two passes per period. The first adds each item's value to its parent when that parent
        /// is present, negated when the debit/credit types differ (a child of 300 then adds -300).
        /// The second handles items that have model children and a child instance: if the parent's
        /// absolute value and the absolute child sum differ by less than UsingTd, the parent is
        /// marked invalid; otherwise the children present are marked invalid.
        /// </summary>
        private void DeleteUnusedItems(ImportPiData piData,IfCodeConvertModel mdl)
        {
            List<FqItemData> itemList = piData.GetItems();
            for (int i = 0; i < itemList.Count; i++)
            {
                string parentCode = mdl.GetParentCode(itemList[i].FqCode);
                if (parentCode != null && parentCode.Length > 0)
                {
                    FqItemData parent = piData.GetItem(parentCode);
                    if (parent != null)
                    {
                        double fluct = itemList[i].Value;
                        string fqType = mdl.GetDbtTypeBySrcCode(itemList[i].FqCode);
                        string fqTypeParent = mdl.GetDbtTypeBySrcCode(parentCode);
                        if (!fqTypeParent.Equals(fqType))
                        {
                            fluct *= -1;
                        }
                        parent.SumChildren(fluct);
                    }
                }

            }
            for (int i = 0; i < itemList.Count; i++)
            {
                List<string> childCodes = mdl.GetChildCodes(itemList[i].FqCode);
                if (childCodes.Count > 0 && itemList[i].HasChildInstance)
                {
                    double td = mdl.GetConvertInfo(itemList[i].FqCode).UsingTd;
                    // For example, parent 1000, children summing to -998 and threshold 5 give diff
                    // = |1000 - 998| = 2 < 5, so the parent is dropped and the children are kept.
                    double diff = Math.Abs(Math.Abs(itemList[i].Value) - Math.Abs(itemList[i].GetChildrenSummary()));
                    if (diff < td)
                    {
                        itemList[i].IsValid = false;
                    }
                    else
                    {
                        for (int j = 0; j < childCodes.Count; j++)
                        {
                            FqItemData child = piData.GetItem(childCodes[j]);
                            if (child != null)
                            {
                                child.IsValid = false;
                            }
                        }
                    }
                    
                }
            }
        }
        public int GetPeriodCount()
        {
            return _piList.Count;
        }
        public ImportPiData GetImportPeriodData(int idx)
        {
            // An index at or beyond the current count returns null instead of throwing.
            if (idx >= _piList.Count)
            {
                return null;
            }
            return _piList[idx];
        }
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        public double UnitValue
        {
            get { return _unitValue; }
            set { _unitValue = value; }
        } 
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }
        /// <summary>
        /// For "ACC", val must look like "yyyy/mm" and becomes ToYm, while FromYm is the month
        /// after the same month one year earlier. For example, "2012/08" gives "2011/09", and
        /// "2012/12" first becomes 2011/13 and then rolls over to "2012/01". If the same ToYm
        /// already exists at another index, isPeriodRedef is set and false is returned.
        /// </summary>
        public bool ImportData(int idx, string srcCd, string fqItemName, string val, double unit, out bool isPeriodRedef)
        {
            bool ret = true;
            isPeriodRedef = false;
            if (srcCd.Equals("ACC"))
            {
                string []strArray = val.Split('/');
                if (strArray.Length != 2)
                {
                    ret = false;
                }
                if (ret)
                {
                    if (strArray[0].Length != 4)
                    {
                        ret = false;
                    }
                }
                if (ret)
                {
                    if( strArray[1].Length !=2)
                    {
                        ret = false;
                    }
                }
                if (ret)
                {
                    int year = 0;
                    int ym = 0;
                    ret = Int32.TryParse(strArray[0], out year);
                    if (ret)
                    {
                        year--;
                    }
                    if (ret)
                    {
                        ret = Int32.TryParse(strArray[1], out ym);
                        if (ret)
                        {
                            ym++;
                            if (ym > 12)
                            {
                                ym = 1;
                                year++;
                            }
                        }
                    }
                    if (ret)
                    {
                        for (int i = 0; i < _piList.Count && !isPeriodRedef; i++)
                        {
                            if( _piList[i].ToYm.Equals(val)  && i != idx)
                            {
                                isPeriodRedef = true;
                            }
                        }
                        if (!isPeriodRedef)
                        {
                            // Grows the list first so that an index past the end can be assigned.
                            ReservePi(idx);
                            _piList[idx].FromYm = year.ToString() + "/" + ym.ToString("00");
                            _piList[idx].ToYm = val;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
                return ret;
            }

            ret = ImportItemData(idx,srcCd,fqItemName,val,unit);
            return ret;
        }
        /// <summary>
        /// Returns false when srcCd has no item code in the model or val is not a number. A null or
        /// "-" value succeeds without storing anything, and a parsed number is also dropped
        /// silently when unit or _unitValue is not positive.
        /// </summary>
        private bool ImportItemData(int idx, string srcCd, string fqItemName, string val,double unit)
        {
            bool ret = true;
            string itemCode = _mdl.GetItemCode(srcCd);
            if (itemCode == null)
            {
                ret = false;
            }
            if (ret && val!=null && !val.Equals("-") )
            {
                double num=0.0d;
                ret = Double.TryParse(val, out num);
                if (ret && unit>0.0d && _unitValue>0.0d)
                {
                    FqItemData item = new FqItemData(srcCd, itemCode);
                    item.Value = num * unit/_unitValue;
                    item.RegSeq = _mdl.GetRegSeq(srcCd);
                    item.FqItemName = fqItemName;
                    ReservePi(idx);
                    _piList[idx].AddItem(item);
                }

            }
            return ret;
        }
        /// <summary>
        /// Appends empty periods until idx exists; for example, with count 1 and idx 3 it adds
        /// three entries for indexes 1 to 3, and it does nothing when idx is already present.
        /// </summary>
        private void ReservePi(int idx)
        {
            for (int i = _piList.Count; idx >= i; i++)
            {
                _piList.Add(new ImportPiData());
            }
        }
        /// <summary>
        /// Removes the last period and does nothing when the list is empty.
        /// </summary>
        public void DeleteLastPi()
        {
            int idx = _piList.Count-1;
            if (idx >= 0)
            {
                _piList.RemoveAt(idx);
            }
        }
    }
}
