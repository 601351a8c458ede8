using System;

namespace MelbeNor.constant
{
    /// <summary>
    /// モンテカルロの入力パラメータの6-A2シートB列の番号（A6番号）
    /// </summary>
    public enum DistriParamSeq
    {
        SalesGrowthRate = 1,
        CostOfSalesRatio_V = 2,
        CostOfSalesRatio_F = 3,
        SellingAndAdminExpenses_V = 4,
        SellingAndAdminExpenses_F = 5,
        AccountReceivable_Turnover = 6,
        Inventory_Turnover = 7,
        OtherCurrentAssets_Turnover = 8,
        TradePayables_Turnover = 9,
        OutstandingDebt_Turnover = 10,
        OtherLiabilities_Turnover = 11,
    }
}
