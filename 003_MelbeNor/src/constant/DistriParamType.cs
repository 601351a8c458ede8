/*
 * Defines a closed set of distribution-parameter kinds as static read-only instances, each
 * carrying a display label. Callers compare them by label through Equals or show them through
 * Name. New kinds cannot be created outside the class.
 */
using System;

namespace MelbeNor.constant
{
public class DistriParamType
{
    private string _type;
    /// <summary>
    /// Private so that the static fields below are the only instances.
    /// </summary>
    private DistriParamType(string type)
    {
        _type = type;
    }
    /// <summary>
    /// An overload, not an override of object.Equals, that compares labels with ordinal string
    /// equality. A null argument throws NullReferenceException.
    /// </summary>
    public bool Equals(DistriParamType src)
    {
        return src._type.Equals(this._type);
    }

    public string Name
    {
        get { return _type; }
    }

    /// <summary>
    /// Each label is also the value that Equals compares, so two fields with the same label would
    /// count as equal.
    /// </summary>
    public static readonly DistriParamType DistriParamExpRate = new DistriParamType("指数分布係数");
    public static readonly DistriParamType DistriParamPoisLambda = new DistriParamType("ポアソン係数");
    public static readonly DistriParamType DistriParamMaxVal = new DistriParamType("最大値");
    public static readonly DistriParamType DistriParamMinVal = new DistriParamType("最小値");
    public static readonly DistriParamType DistriParamProbRate = new DistriParamType("Yes確率");
    public static readonly DistriParamType DistriParamMaxLike = new DistriParamType("最尤値");
    public static readonly DistriParamType DistriParamUpperLmt = new DistriParamType("範囲上限");
    public static readonly DistriParamType DistriParamLowerLmt = new DistriParamType("範囲下限");
    public static readonly DistriParamType DistriParamIsUpperSet = new DistriParamType("上限値セットフラグ");
    public static readonly DistriParamType DistriParamIsLowerSet = new DistriParamType("下限値セットフラグ");
    public static readonly DistriParamType DistriParamAvg = new DistriParamType("平均");
    public static readonly DistriParamType DistriParamDev = new DistriParamType("分散");
}
}
