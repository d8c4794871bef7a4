/*
 * Static math and formatting helpers: squared lengths without a square root, conversion of touch
 * points to screen points with a flipped y, and thousands separators for integers.
 */
using System;
using UnityEngine;

[Serializable]
public class Helper : MonoBehaviour
{
    public Helper()
    {
    }

    public static float floatSqr(float floatNum)
        => floatNum * floatNum;

    public static float vector2SqrMagnitude(Vector2 vector)
        => vector.x * vector.x + vector.y * vector.y;

    public static float vector3SqrMagnitude(Vector3 vector)
        => vector.x * vector.x + vector.y * vector.y + vector.z * vector.z;

    /// <summary>
    /// Flips y so it is measured from the top of the screen instead of the bottom.
    /// </summary>
    public static Vector2 touchToScreenPoint(Vector2 touchPt)
        => new Vector2(touchPt.x, Screen.height - touchPt.y);

    public static string intToStringNormalize(int num)
    {
        var numText = String.Empty + num;
        int length = numText.Length;
        // This counts the commas needed. 7 digits gives 2 and 6 digits gives 1, so 1234567 becomes
        // 1,234,567 and 123456 becomes 123,456.
        int commaCount = length % 3 != 0 ? length / 3 : length / 3 - 1;
        string result = String.Empty;
        for (int i = 0; i < length; i++)
        {
            // A comma goes before the digit that starts each three-digit group, counted from the
            // right; a single digit such as 0 gets none.
            if (i == length - commaCount * 3)
            {
                result = result + "," + numText[i];
                commaCount--;
            }
            else
                result = result + numText[i];
        }

        return result;
    }
}
