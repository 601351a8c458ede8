/*
 * Fixed numbers that pick Monte Carlo input parameters by their position in the parameter list;
 * the values 6 and 7 have no member here.
 */
using System;

namespace MelbeNor.constant
{
    /// <summary>
    /// モンテカルロの入力パラメータの6-A2パラメータ一覧B列の番号（A6No）
    /// </summary>
    public enum DistriParamSeq
    {
        SalesGrowthRate = 1,
        CostOfSalesRatio_V = 2,
        SellingAndAdminExpenses_V = 3,
        CostOfSalesRatio_F = 4,
        SellingAndAdminExpenses_F = 5,
        AccountReceivable_Turnover = 8,
        Inventory_Turnover = 9,
        OtherCurrentAssets_Turnover = 10,
        TradePayables_Turnover = 11,
        OutstandingDebt_Turnover = 12,
        OtherLiabilities_Turnover = 13,
    }
}
