/*
 * Shows the keyboard key that Rewired's player 0 default keyboard map binds to a named action, as
 * a small TextMeshPro label parented under this object. Initialize or LRInitialize must be called
 * first, because they create the label and store the action name. ChangeButtonIcon and
 * ResetButtonIcon later re-read that name to refresh the label's text and alignment. Every path
 * shows the label only while the saved pf_uiMode is 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using setting;

public class UIButtonSetting : MonoBehaviour
{

    /// <summary>
    /// Compared with each button map's actionDescriptiveName. The value "Menu" skips the lookup and
    /// shows "Esc" in every method except LRInitialize.
    /// </summary>
    private string actionName = "";
    /// <summary>
    /// Created only by Initialize or LRInitialize; ChangeButtonIcon and ResetButtonIcon dereference
    /// it, so they need one of those to have run first.
    /// </summary>
    private TextMeshProUGUI keyText;

    /// <summary>
    /// With the defaults, a 45 by 23 label is placed with its top-left corner at (-66, -15)
    /// relative to this object's rect.
    /// </summary>
    public void Initialize(string _actionName, float _x = -66, float _y = -15, float _w = 45, float _h = 23)
    {
        actionName = _actionName;

        //Setting
        GameObject iconObj = new GameObject("buttonIcon");
        keyText = iconObj.AddComponent<TextMeshProUGUI>();

        // Starts inactive so the label stays hidden unless the pf_uiMode check at the end turns it
        // on.
        iconObj.SetActive(false);

        RectTransform rectTransform = keyText.rectTransform;
        // The anchored position is assigned after parenting, so it is measured in this object's
        // rect rather than the new object's old space.
        rectTransform.SetParent(transform);
        rectTransform.sizeDelta = new Vector2(_w, _h);
        // A pivot of (0, 1) is the top-left corner, so _x and _y position that corner.
        rectTransform.pivot = new Vector2(0, 1);
        rectTransform.anchoredPosition3D = new Vector2(_x, _y);
        keyText.alignment = TextAlignmentOptions.Top;
        keyText.font = gnosia.Data.sp.m_rs.m_defaultFont;
        // Auto sizing keeps the font between 9 and 20, so long key names shrink instead of
        // spilling out of the box.
        keyText.enableAutoSizing = true;
        keyText.fontSizeMin = 9;
        keyText.fontSizeMax = 20;
        // Turned off so the label does not catch pointer events meant for UI beneath it.
        keyText.raycastTarget = false;
        if (actionName == "Menu")
        {
            keyText.text = "Esc";
        }
        else
        {
            // Uses the keyboard map for controller id 0, category "Default" and layout "Default"
            // of player 0.
            Rewired.ControllerMap controllerMap = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, "Default", "Default");
            // A new KeyCode is KeyCode.None, so an action with no matching map shows the text
            // "None".
            KeyCode keyCode = new KeyCode();
            // No break: if several maps share the action name, the last match wins.
            foreach (Rewired.ActionElementMap actionElementMap in controllerMap.ButtonMaps)
            {
                if (actionElementMap.actionDescriptiveName == actionName)
                {
                    keyCode = actionElementMap.keyCode;
                }
            }
            string testCodeText = keyCode.ToString();
            if (testCodeText == "Return")
            {
                testCodeText = "Enter";
            }

            // For example, "LeftShift" (9 characters) is centred, while "Enter" (5) stays
            // top-aligned.
            if (testCodeText.Length > 6)
            {

                keyText.alignment = TextAlignmentOptions.Center;
            }
            else
            {
                keyText.alignment = TextAlignmentOptions.Top;
            }
            keyText.text = testCodeText;
        }

        if (gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode == 0)
        {
            iconObj.SetActive(true);
        }
    }
    /// <summary>
    /// Places a fixed 50 by 27.6 centre-pivoted label whose offset depends on the language and on
    /// whether the action is "SettingView".
    /// </summary>
    public void LRInitialize(string _actionName)
    {
        actionName = _actionName;
        float x = 0;
        float y = 0;
        // Only languages 0, 1 and 2 set an offset; any other value leaves the label at (0, 0). For
        // example, language 1 puts "SettingView" at (-3.25, -0.5) and any other action at (3.71,
        // -0.5).
        switch(setting.Setting.language)
        {
            case 0:{
                x = actionName=="SettingView" ? 2.65f :-2.3f;
                y = 1;
                break;
            }
            case 1:{
                x = actionName=="SettingView" ? -3.25f :3.71f;
                y = -0.5f;
                break;
            }
            case 2:{
                x = actionName=="SettingView" ? 1.8f :0.74f;
                y = -0.5f;
                break;
            }
        
        }
        
        //Setting
        GameObject iconObj = new GameObject("buttonIcon");
        keyText = iconObj.AddComponent<TextMeshProUGUI>();

        iconObj.SetActive(false);

        RectTransform rectTransform = keyText.rectTransform;
        rectTransform.SetParent(transform);
        rectTransform.sizeDelta = new Vector2(50, 27.6f);
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        rectTransform.anchoredPosition3D = new Vector2(x, y);
        keyText.alignment = TextAlignmentOptions.Center;
        keyText.font = gnosia.Data.sp.m_rs.m_defaultFont;
        keyText.enableAutoSizing = true;
        keyText.fontSizeMin = 9;
        keyText.fontSizeMax = 24;
        keyText.fontStyle = FontStyles.Bold;
        keyText.color = Color.gray;
        // With wrapping off and overflow allowed, a long key name runs past the box on one line
        // instead of breaking.
        keyText.enableWordWrapping = false;
        keyText.overflowMode = TextOverflowModes.Overflow;
        keyText.raycastTarget = false;
        // Unlike Initialize, there is no "Menu" case here, so that action is looked up in the map
        // like any other.
        Rewired.ControllerMap controllerMap = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, "Default", "Default");
        KeyCode keyCode = new KeyCode();
        foreach (Rewired.ActionElementMap actionElementMap in controllerMap.ButtonMaps)
        {
            if (actionElementMap.actionDescriptiveName == actionName)
            {
                keyCode = actionElementMap.keyCode;
            }
        }
        string testCodeText = keyCode.ToString();
        if (testCodeText == "Return")
        {
            testCodeText = "Enter";
        }
        // Alignment stays Center whatever the length of the name.
        keyText.text = testCodeText;
        if (gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode == 0)
        {
            iconObj.SetActive(true);
        }
    }

    /// <summary>
    /// Re-reads the binding for the stored actionName on every call, so the text follows the
    /// current map. Long names use Midline here rather than Center; on a label built by
    /// LRInitialize this also replaces its Center alignment.
    /// </summary>
    public void ChangeButtonIcon()
    {

        if (actionName == "Menu")
        {
            keyText.text = "Esc";
        }
        else
        {
            Rewired.ControllerMap controllerMap = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, "Default", "Default");
            KeyCode keyCode = new KeyCode();
            foreach (Rewired.ActionElementMap actionElementMap in controllerMap.ButtonMaps)
            {
                if (actionElementMap.actionDescriptiveName == actionName)
                {
                    keyCode = actionElementMap.keyCode;
                }
            }
            string testCodeText = keyCode.ToString();
            if (testCodeText == "Return")
            {
                testCodeText = "Enter";
            }
            if (testCodeText.Length > 6)
            {
                keyText.alignment = TextAlignmentOptions.Midline;
            }
            else
            {
                keyText.alignment = TextAlignmentOptions.Top;
            }
            keyText.text = testCodeText;
        }
        // Sets visibility both ways, so a pf_uiMode other than 0 hides a label that was shown
        // before.
        keyText.gameObject.SetActive(gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode == 0);
    }
    /// <summary>
    /// Works the same as ChangeButtonIcon, but first points the existing label at a different
    /// action name.
    /// </summary>
    public void ResetButtonIcon(string _actionName)
    {
        actionName = _actionName;
        if (actionName == "Menu")
        {
            keyText.text = "Esc";
        }
        else
        {
            Rewired.ControllerMap controllerMap = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, "Default", "Default");
            KeyCode keyCode = new KeyCode();
            foreach (Rewired.ActionElementMap actionElementMap in controllerMap.ButtonMaps)
            {
                if (actionElementMap.actionDescriptiveName == actionName)
                {
                    keyCode = actionElementMap.keyCode;
                }
            }
            string testCodeText = keyCode.ToString();
            if (testCodeText == "Return")
            {
                testCodeText = "Enter";
            }
            if (testCodeText.Length > 6)
            {
                keyText.alignment = TextAlignmentOptions.Midline;
            }
            else
            {
                keyText.alignment = TextAlignmentOptions.Top;
            }
            keyText.text = testCodeText;
        }
        keyText.gameObject.SetActive(gnosia.Data.sp.m_glm.m_saveDataManager.m_gameData.pf_uiMode == 0);
    }

     
}
