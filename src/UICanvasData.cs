/*
 * Gives nine screen kinds fixed integer ids, 0 through 8, beside a serialized array of
 * application.Screen objects assigned in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasData : MonoBehaviour
{
    public const int TITLE_LOAD_SCREEN = 0;
    public const int LIGHT_BALL_SCREEN = 1;
    public const int TTILE_SCREEN = 2;
    public const int YESNODIALOG_SCREEN = 3;
    public const int CREATESLOT_SCREEN = 4;
    public const int LOADSLOT_SCREEN = 5;
    public const int GAMEMENUOPTION_SCREEN = 6;
    public const int CREDIT_SCREEN = 7;
    public const int LOADING_SCREEN = 8;
    [SerializeField]
    public application.Screen[] screens;
}
