/*
 * Numbers the reasons a click can fail, from 0 to 3.
 */
using UnityEngine;
using ChartboostSDK;

namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid = 0,
        UriUnrecognized = 1,
        AgeGateFailure = 2,
        Internal = 3
    }
}
