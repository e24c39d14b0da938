/*
 * Drives the tile selection UI: it shows the remaining black and white tile counts and provides
 * button methods that start the night or pick a tile type. Picking spends one tile of that type at
 * once, before it is placed, and then turns building mode on. RetreatTile and GameManager call
 * UpdateUI after changing the stock.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UIElements;

public class UIManagement : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI blackTileText;
    [SerializeField] private TextMeshProUGUI whiteTileText;

    public static UIManagement Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Shows the maximums directly rather than the current stock.
        whiteTileText.text = PlatformCreator.Instance.maxWhiteTiles.ToString();
        blackTileText.text = PlatformCreator.Instance.maxBlackTiles.ToString();
    }
    public void StartNight()
    {
        EventManager.buildingPhaseEnded?.Invoke();
    }

    public void SwitchToWhiteTile()
    {
        // An empty stock ignores the click, so the count never goes below zero here.
        if (PlatformCreator.Instance.whiteTiles <= 0)
        {
            return;
        }
        PlatformCreator.Instance.SwitchTilePrefab(TileType.WhiteTile);
        // Spent on selection, so picking white and then black spends one of each even though only
        // one tile is placed.
        PlatformCreator.Instance.whiteTiles--;
        UpdateUI();
        // Only enters building mode, so choosing a type while already in it keeps the mode on.
        GameManager.Instance.SwitchToBuildingMode();

    }
    public void SwitchToBlackTile()
    {
        if (PlatformCreator.Instance.blackTiles <= 0)
        {
            return;
        }
        PlatformCreator.Instance.SwitchTilePrefab(TileType.BlackTile);
        PlatformCreator.Instance.blackTiles--;
        UpdateUI();
        GameManager.Instance.SwitchToBuildingMode();
    }

    public void UpdateUI()
    {
        blackTileText.text = PlatformCreator.Instance.blackTiles.ToString();
        whiteTileText.text = PlatformCreator.Instance.whiteTiles.ToString();
    }
}
