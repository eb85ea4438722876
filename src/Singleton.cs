/*
 * Declares an empty sealed type that derives from SingletonBase, with itself as the type argument.
 */
using DallaVo;
using UnityEngine;

public sealed class Singleton : DallaVo.SingletonBase<Singleton>
{
    #region constructor

    Singleton(){}
    #endregion
}
