/*
 * Serializable factor table kinds with implicit values 0 to 7 by position. Inserting or reordering
 * members shifts every later number.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// List of available price factor table
    /// </summary>
    [Serializable]
    public enum FactorTableTypes
    {
        DifficultyBodyType,
        DifficultyBackWindow,
        DifficultyCarType,
        DifficultySQFT,
        DifficultyMiltiplier,
        MaterialMultiplier,
        MaterialWidthByType,
        MaterialLengthByType
    }
}
