/*
 * Passes error messages straight to Unity's Debug.LogError, unchanged.
 */
using UnityEngine;

namespace SellevoUtil
{
    public static class EFDebug
    {
        public static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
