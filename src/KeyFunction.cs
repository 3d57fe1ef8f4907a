using UnityEngine;

/// <summary>
/// Maps numeric keypad keys 0-9 to bet buttons, with a single press placing one bet and a held key
/// repeating it.
/// </summary>
public class KeyFunction : MonoBehaviour
{
    public ButtonSelect BS;
    public BidingConfiguration BConfig;
    private bool isKeyHeld = false;
    private float holdTime = 0.4f; // Time in seconds to simulate key hold
    private float timePassed = 0f;
    private int buttonNumber = -1; // Default value, can be any valid button number

    private void Update()
    {
        // Check for key holds
        CheckKeyHold(KeyCode.Keypad0, 0);
        CheckKeyHold(KeyCode.Keypad1, 1);
        CheckKeyHold(KeyCode.Keypad2, 2);
        CheckKeyHold(KeyCode.Keypad3, 3);
        CheckKeyHold(KeyCode.Keypad4, 4);
        CheckKeyHold(KeyCode.Keypad5, 5);
        CheckKeyHold(KeyCode.Keypad6, 6);
        CheckKeyHold(KeyCode.Keypad7, 7);
        CheckKeyHold(KeyCode.Keypad8, 8);
        CheckKeyHold(KeyCode.Keypad9, 9);

        // Keep the spacebar functionality
        if (Input.GetKeyDown(KeyCode.Space))
        {
            BConfig.TakeBUtton();
        }
    }

    /// <summary>
    /// Only one key is tracked at a time; pressing a second digit moves the hold state to it.
    /// </summary>
    private void CheckKeyHold(KeyCode keyCode, int buttonNumber)
    {
        // Start holding the key
        if (Input.GetKeyDown(keyCode))
        {
            isKeyHeld = true;
            timePassed = 0f;
            // Storing the digit ensures only the check for this key advances the hold timer.
            this.buttonNumber = buttonNumber;
            BConfig.bidingButton(buttonNumber);
        }

        // If holding, count the time
        if (isKeyHeld && this.buttonNumber == buttonNumber)
        {
            timePassed += Time.deltaTime;

            // If hold time is exceeded, repeatedly call bidingButton
            if (timePassed >= holdTime)
            {
                BConfig.bidingButton(buttonNumber);
                // Resetting to zero repeats the bet every 0.4 seconds while the key stays down,
                // e.g. a 1.2 second hold gives one bet on press plus three repeats.
                timePassed = 0f;    // Reset the timer to allow for repeated biding calls
            }
        }

        // Stop holding the key
        if (Input.GetKeyUp(keyCode) && this.buttonNumber == buttonNumber)
        {
            isKeyHeld = false;
            timePassed = 0f;
            this.buttonNumber = -1;
        }
    }

    /// <summary>
    /// Each time the component is enabled, the bid amount and button selection are reset.
    /// </summary>
    private void OnEnable()
    {
        BConfig.AddbidingAmount(1);
        BS.Selective(4);
    }
}
