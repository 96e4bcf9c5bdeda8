/*
 * Makes Menu<T>'s protected Open, Close and OpenClose public as Show, Hide and Toggle.
 */
using UnityEngine;

public abstract class SimpleMenu<T> : Menu<T> where T : SimpleMenu<T>
{
    public static void Show()
    {
        Open();
    }

    public static void Hide()
    {
        Close();
    }

    public static void Toggle()
    {
        OpenClose();
    }
}
