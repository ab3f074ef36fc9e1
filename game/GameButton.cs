/*
 * Swaps a UI Button's sprite while the pointer is held down, plays a button sound and calls the
 * overridable OnPress, and can switch to a toggled pair of sprites. Initialize runs from OnEnable
 * and adds an EventTrigger whose pointer-down entry calls OnPressButton and whose pointer-up entry
 * calls OnPressUp. The sprites seen at that first setup are kept so SetToUntoggledState can
 * restore them after SetToToggledState swaps in the override pair.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class GameButton : GameClass
{
    private Button mainButton;

    private Sprite storedUnpressedState;
    private Sprite storedPressedState;

    // Toggle modifiers
    private Sprite unpressedState;
    public Sprite pressedState;
    public Sprite overrideUnpressedState;
    public Sprite overridePressedState;
    bool toggled;
    bool initialized;

    public void Initialize()
    {
        // Without this flag each re-enable would add another EventTrigger, and the press handlers
        // would then run more than once per press.
        if(!initialized)
        {
            if(GetComponent<Button>() != null)
            {
                mainButton = GetComponent<Button>();
            }
                    
            EventTrigger trigger = gameObject.AddComponent<EventTrigger>();

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerDown;
            entry.callback.AddListener((eventData) => { OnPressButton(); });
            trigger.triggers.Add(entry);

            EventTrigger.Entry pointerUpEntry = new EventTrigger.Entry();
            pointerUpEntry.eventID = EventTriggerType.PointerUp;
            pointerUpEntry.callback.AddListener((eventData) => { OnPressUp(); });
            trigger.triggers.Add(pointerUpEntry);

            unpressedState = mainButton.image.sprite;
            storedUnpressedState = unpressedState;

            if(pressedState != null)
            {
                storedPressedState = pressedState;
            }           

            // ColorBlock is a struct, so it is edited as a copy and assigned back; a white pressed
            // tint leaves the swapped sprite's colors as they are.
            var tempColor = mainButton.colors;
            tempColor.pressedColor = Color.white;
            mainButton.colors = tempColor;

            initialized = true;
        }    
    }

    void OnEnable()
    {
        Initialize();
    }

    public Button GetMainButton()
    {
        return mainButton;
    }

    public Sprite GetPressedState()
    {
        // The fallback is looked up from the original unpressed sprite, even while the button is
        // toggled.
        if(pressedState == null)
        {
            return GetUIManager().GetButtonManager().GetButtonSprite(storedUnpressedState);
        }
        else
        {
            return pressedState;
        }
    }

    public virtual void OnPress()
    {

    }

    public void OnPressButton()
    {
        // A non-interactable button gets no hook call, sound or sprite change, but pointer up
        // still restores the unpressed sprite.
        if(mainButton.interactable)
        {
            OnPress();
            GetSoundManager().PlayButtonSound();
            mainButton.image.sprite = GetPressedState();
        }
    }

    public void OnPressUp()
    {
        mainButton.image.sprite = unpressedState;
    }

    public void SetToToggledState()
    {
        toggled = true;
        unpressedState = overrideUnpressedState;
        // A null override here makes GetPressedState use its button manager fallback.
        pressedState = overridePressedState;
        if(mainButton != null)
        {
            mainButton.image.sprite = unpressedState;
        }
    }

    public void SetToUntoggledState()
    {
        toggled = false;
        unpressedState = storedUnpressedState;
        pressedState = storedPressedState;
        if(mainButton != null)
        {
            mainButton.image.sprite = unpressedState;
        }
    }

    public void ToggleButton()
    {
        if(toggled)
        {
            SetToUntoggledState();
        }
        else
        {
            SetToToggledState();
        }
    }
}
