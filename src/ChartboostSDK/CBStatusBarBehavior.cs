/*
 * Three status bar behaviours, numbered 0 to 2, from Ignore to Respect.
 */
using UnityEngine;
using ChartboostSDK;

namespace ChartboostSDK
{
    public enum CBStatusBarBehavior{
        Ignore = 0, 
        RespectButtons = 1,
        Respect = 2    
    }
}
