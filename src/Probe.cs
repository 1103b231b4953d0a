/*
 * Holds the probe's charge and changes the cursor to match. Positive and negative use
 * software-drawn textures with the hotspot at the top-left, and neutral restores the default
 * cursor. GetCharge maps the state to +1, -1 or 0, which StimPoint multiplies into stimulation
 * strength.
 */
using UnityEngine;

public class Probe : MonoBehaviour
{
    public Texture2D positiveTexture;
    public Texture2D negativeTexture;

    private enum Charge
    {
        Positive,
        None,
        Negative
    }

    [SerializeField]
    Charge _charge = Charge.None;

    public void SetPositive()
    {
        _charge = Charge.Positive;
        Cursor.SetCursor(positiveTexture, Vector2.zero, CursorMode.ForceSoftware);
    }
    public void SetNegative()
    {
        _charge = Charge.Negative;
        Cursor.SetCursor(negativeTexture, Vector2.zero, CursorMode.ForceSoftware);
    }
    public void SetNeutral()
    {
        _charge = Charge.None;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public bool IsPositive()
    {
        return _charge == Charge.Positive;
    }

    public bool IsNegative()
    {
        return _charge == Charge.Negative;
    }

    public bool IsNeutral()
    {
        return _charge == Charge.None;
    }

    public float GetCharge()
    {
        switch (_charge)
        {
            case Charge.Positive:
                return 1;
            case Charge.Negative:
                return -1;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Restores the default cursor whenever this component is disabled.
    /// </summary>
    void OnDisable()
    {
        SetNeutral();
    }
}
