using System;

namespace Core.Documents
{
    /// <summary>
    /// State of an element relative to saved data; Detached and Modified refer to elements whose
    /// parent does not match.
    /// </summary>
    public enum ElementStates
    {
        Old,//有変化のない旧データ
        New,//未保存の新規データ
        Detached,//有変化のない親不整合要素
        Modified,//親不整合で変更され保存待ちのエレメント
        Deleted,//削除された要素
    }

    /// <summary>
    /// Same states as ElementStates, applied to a single parameter; Detached means the parameter
    /// has no parent element.
    /// </summary>
    public enum ParameterStates
    {
        Old,//有変化のない旧データ
        New,//未保存の新規データ
        Detached,//親要素がないパラメータ
        Modified,//変化して保存待ちのデータ
        Deleted,//削除されたデータ
    }

    /// <summary>
    /// Value types of a parameter. Several kinds share one storage form: the Length, Weight, Area
    /// and Angle types are read and written as doubles, and Location/Rotation types as vectors.
    /// </summary>
    public enum ParamTypes
    {
        None,
        Length,
        LengthArray,
        Weight,
        WeightArray,
        Area,
        AreaArray,
        Angle,
        AngleArray,
        Boolean,
        BooleanArray,
        Integer,
        IntegerArray,
        Double,
        DoubleArray,
        Location2,
        Location2Array,
        Location3,
        Location3Array,
        Rotation3,
        Rotation3Array,
        Vector2,
        Vector2Array,
        Vector3,
        Vector3Array,
        Vector4,
        Vector4Array,
        Color,
        ColorArray,
        String,
        Script,
        ElementRef,
        ElementRefArray,
        Data,
        XParamValue,
    }

    /// <summary>
    /// Hidden and ReadOnly are tested as bits. New opens a visible, writable document that, unlike
    /// None, does not become the active one.
    /// </summary>
    public enum OpenModes
    {
        None,
        Hidden,
        ReadOnly,
        New = 4,
    }
}
