/*
 * Runs the day and night cycle. It listens for the building-phase start and end events and for
 * building-mode toggles, and switches the phase, camera color, spikes, life bars, day-only objects
 * and music. Start raises the building-phase event itself, so play begins in daytime building.
 * Each frame it shows the placement preview only during the building phase, with building mode on
 * and a positive placement count. Other scripts read Phase and IsBuildingMode through the static
 * Instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] Phase phase;
    [SerializeField] GameObject _platformFeedback;
    private bool _isBuildingMode;
    [SerializeField] private Color nightColor;
    [SerializeField] private Color dayColor;
    /// <summary>
    /// Collected once in Awake by tag, so objects tagged later are never toggled.
    /// </summary>
    private GameObject[] hideOnNightObjects;
    [SerializeField] private GameObject spikes;
    [SerializeField] PlayerHealth player;
    [SerializeField] private GameObject lifeBars;
    [SerializeField] private AudioClip changeDayNight;
    [SerializeField] private AudioClip dayTheme, nightTheme;
    [SerializeField]private TMPro.TextMeshProUGUI dayAndNightFeedBackText;


    public static GameManager Instance { get; private set; }
    public Phase Phase
    {
        get { return phase; } private set
        {
            phase = value;
        }
    }
    public bool IsBuildingMode
    {
        get { return _isBuildingMode; }
        set { _isBuildingMode = value; }
    }
    void Awake()
    {
        Instance = this;
        // Resets time to normal speed each time this scene's manager wakes, e.g. after a reload.
        Time.timeScale = 1f;
        // FindGameObjectsWithTag returns only active objects, so these must be active when the
        // scene loads.
        hideOnNightObjects = GameObject.FindGameObjectsWithTag("HideOnNight");
    }
    private void Start()
    {
        // OnEnable has already subscribed by the time Start runs, so this raise reaches
        // SetBuildingPhase and sets up the first day.
        EventManager.buildingPhaseStarted?.Invoke();
    }
    private void Update()
    {
       
        bool show = (Phase == Phase.BuildingPhase && PlatformCreator.Instance.Count >0) && IsBuildingMode;
        // Checks visibility first, so SetActive runs only when it changes.
        if (_platformFeedback.activeSelf != show)
        {
            _platformFeedback.SetActive(show);
        }
       
        
    }

    private void OnEnable()
    {
        EventManager.buildingPhaseStarted += SetBuildingPhase;
        EventManager.buildingPhaseEnded += SetCombatPhase;
        EventManager.buildingModeSwitched += SwitchBuildingMode;
    }
    private void OnDisable()
    {
        EventManager.buildingPhaseStarted -= SetBuildingPhase;
        EventManager.buildingPhaseEnded -= SetCombatPhase;
        EventManager.buildingModeSwitched -= SwitchBuildingMode;
    }
    private void SetBuildingPhase()
    {
        // Each day starts over: full health, full tile stock, and every placed tile destroyed.
        player.ResetHealth();
        lifeBars.gameObject.SetActive(false);
        PlatformCreator.Instance.blackTiles =  PlatformCreator.Instance.maxBlackTiles;
        PlatformCreator.Instance.whiteTiles = PlatformCreator.Instance.maxWhiteTiles;
        UIManagement.Instance.UpdateUI();
        Tile[] tiles = FindObjectsOfType<Tile>();
        if (tiles != null)
        {
            foreach (Tile item in tiles)
            {
                Destroy(item.gameObject);
            }
        }
        Phase = Phase.BuildingPhase;
        spikes.SetActive(false);
        Camera.main.backgroundColor = dayColor;
        foreach (var item in hideOnNightObjects)
        {
            item.gameObject.SetActive(true);
        }
        // Sets the shared source volume to 0.2, and the day theme started next also plays at that
        // volume.
        AudioManager.Instance.PlaySFX(changeDayNight,0.2f);
        AudioManager.Instance.SetThemeSong(dayTheme);
        
    }
    /// <summary>
    /// Night reverses the day setup but keeps health and the tile stock as they are.
    /// </summary>
    private void SetCombatPhase()
    {
        Phase = Phase.CombatPhase;
        lifeBars.gameObject.SetActive(true);
        spikes.SetActive(true);
        Camera.main.backgroundColor = nightColor;
        foreach (var item in hideOnNightObjects)
        {
            item.gameObject.SetActive(false);
        }
        AudioManager.Instance.PlaySFX(changeDayNight,0.2f);
        AudioManager.Instance.SetThemeSong(nightTheme);
    }

    public void SwitchToBuildingMode()
    {
        // Raises the toggle only while the mode is off, so this can turn building mode on but
        // never off; PlatformCreator's placement turns it off again.
        if (IsBuildingMode == false)
        {
            EventManager.buildingModeSwitched?.Invoke();
        }
    }
    private void SwitchBuildingMode()
    {
        // Every raise of buildingModeSwitched flips the flag, so two raises cancel out.
        IsBuildingMode = !IsBuildingMode;
    }
}
