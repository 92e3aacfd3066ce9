using TMPro;
using UnityEngine;
using sce.SampleUtil.Input;

public class TMProTest : MonoBehaviour
{
    [SerializeField]
    private ControllerContext controllerContext;

    private TextMeshPro tmpText;

    /// <summary>
    /// w and h pair by index as 960x540, 1280x720 and 1920x1080.
    /// </summary>
    private int[] w = {960, 1280, 1920};
    private int[] h = {540, 720, 1080};
    private int i;
    private bool full;
    
    private void Awake()
    {
        tmpText = GetComponent<TextMeshPro>();
        controllerContext.Initialize();
        Screen.SetResolution(w[i], h[i], full);
    }

    private void Update()
    {
        controllerContext.MyUpdate();
        if(controllerContext.IsButtonPressed(ControllerContext.kButtonL))
        {
            // The L button steps to the next size, wrapping from 1920x1080 back to 960x540.
            i = (i + 1) % 3;
            Screen.SetResolution(w[i] , h[i], full);
        }
        else if(controllerContext.IsButtonPressed(ControllerContext.kButtonR))
        {
            // The R button toggles fullscreen and keeps the current size.
            full = !full;
            Screen.SetResolution(w[i] , h[i], full);
        }
        if(controllerContext.GetMouseWheelAxis() != 0)
        {
            Debug.Log(controllerContext.GetMouseWheelAxis());
        }
    }
}
