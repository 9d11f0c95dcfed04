/*
 * Serializable gender choice whose zero default is None rather than either gender.
 */
using System;

namespace Analytics
{
    [Serializable]
    public enum UserGender
    {
        None,
        Male,
        Female,
    }
}
