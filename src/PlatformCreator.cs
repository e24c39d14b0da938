/*
 * Places tiles during the building phase. While building mode is on and the count is positive, a
 * left click spawns the selected prefab at the mouse. It then raises the building-mode toggle,
 * which turns the mode off until another tile is chosen. It also holds the black and white tile
 * stock that the UI and the tile refunds change.
 */
using UnityEngine;

public class PlatformCreator : MonoBehaviour
{
    [SerializeField] GameObject blackTilePrefab;
    [SerializeField] GameObject whiteTilePrefab;
    GameObject actualPrefab;
    /// <summary>
    /// Never lowered in this class. It allows placement while positive, and GameManager reads it to
    /// decide on the preview.
    /// </summary>
    [SerializeField] private int _count = 3;

    public int maxBlackTiles;
    public int maxWhiteTiles;
    /// <summary>
    /// Remaining stock: set to the maximums on Start and at each building phase, spent by
    /// UIManagement on selection, and refunded by RetreatTile.
    /// </summary>
    [HideInInspector] public int whiteTiles;
    [HideInInspector] public int blackTiles;

    [SerializeField] private AudioClip createBlockSFX;
    public static PlatformCreator Instance { get; private set; }
    public GameObject ActualPrefab
    {
        get { return actualPrefab; }
        private set { actualPrefab = value; }
    }

    public GameObject BlackTilePrefab => blackTilePrefab;
    public GameObject WhiteTilePrefab => whiteTilePrefab;
    public int Count { get { return _count; } set { _count = value; } }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ActualPrefab = BlackTilePrefab;
        whiteTiles = maxWhiteTiles;
        blackTiles = maxBlackTiles;
    }

    void Update()
    {
        // Ignores all input at night or outside building mode, so clicks then never place a tile.
        if (GameManager.Instance.Phase == Phase.CombatPhase || GameManager.Instance.IsBuildingMode == false)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (_count > 0)
            {
                CreatePlatform();
            }

        }
    }

    private void CreatePlatform()
    {
        Vector3 mousePos = Input.mousePosition;
        Vector3 spawnPosition = Camera.main.ScreenToWorldPoint(mousePos);
        // A screen point with z 0 converts to the camera's depth, and adding 10 on z puts the tile
        // in front of it, e.g. a camera at z -10 places tiles at z 0.
        Instantiate(ActualPrefab, spawnPosition + (Vector3.forward * 10), Quaternion.identity);
        // Ending building mode after each placement makes one selection place one tile.
        EventManager.buildingModeSwitched?.Invoke();
        AudioManager.Instance.PlaySFX(createBlockSFX);
    }

    public void SwitchTilePrefab(TileType tileType)
    {
        // Any type other than BlackTile gets the white prefab.
        ActualPrefab = tileType == TileType.BlackTile ? BlackTilePrefab : whiteTilePrefab;
    }
}
