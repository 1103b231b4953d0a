/*
 * Keeps a health value clamped to 0..maxHealth and, on every assignment, pushes it to a text
 * label, to the fill fraction of a bar drawn in OnGUI, and to the heart-rate monitor's blip
 * interval. Lower health gives a shorter interval, so blips come faster, and zero health sets a
 * 20-second interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainHealth : MonoBehaviour
{
    public int maxHealth;
    public Text healthText;

    private int _currentHealth;
    private float _maxMonitorRate = 0.2f;

    public HeartRateMonitor _monitor;
    private float _minMonitorRate;
    
    public int CurrentHealth
    {
        get
        {
            return _currentHealth;
        }
        set
        {
            //ceiling & floor
            _currentHealth = value;
            if (_currentHealth < 0)
            {
                _currentHealth = 0;
                _monitor.secondsToBlip = 20;
            }
            if (_currentHealth > maxHealth)
            {
                _currentHealth = maxHealth;
            }

            if(_currentHealth <= 0)
            {
                _currentHealth = 0;
                _monitor.secondsToBlip = 20;
            }
            else
            {
                // Interpolates from the 0.2 s floor near zero health up to the interval captured
                // in Start at full health; a captured 1.0 s at half health gives 0.8 * 0.5 + 0.2 =
                // 0.6 s.
                _monitor.secondsToBlip = (_minMonitorRate - _maxMonitorRate) * ((float)_currentHealth / maxHealth) + _maxMonitorRate;
            }
            healthText.text = _currentHealth.ToString();
            barFill = (float)_currentHealth / maxHealth;
        }
    }

    public GUIStyle progress_empty;
    public GUIStyle progress_full;
    private Vector2 pos = new Vector2(75, 20);
    private Vector2 size = new Vector2(250, 35);
    private float barFill = 0.8f;
    private string barText = "Health";


    // Use this for initialization
    void Start()
    {
        // Must read the monitor's configured interval before the health assignment below, because
        // the setter overwrites secondsToBlip.
        _minMonitorRate = _monitor.secondsToBlip;
        CurrentHealth = maxHealth;
        _minMonitorRate = _monitor.secondsToBlip;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The bar's full part follows current health over maxHealth.
    /// </summary>
    void OnGUI()
    {
        GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));

        //Draw background
        GUI.Box(new Rect(0, 0, size.x, size.y), string.Empty, progress_empty);

        //Draw progress bar
        GUI.Box(new Rect(0, 0, size.x * barFill, size.y), string.Empty, progress_full);

        //Finish style
        GUI.EndGroup();
    }
}
