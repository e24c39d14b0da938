/*
 * Lets the player take back a placed tile during the building phase. Hovering over it highlights
 * it. A right click while hovering refunds one tile of its type to the stock, refreshes the
 * counters and destroys the tile.
 */
using UnityEngine;

public class RetreatTile : MonoBehaviour
{
    [SerializeField] private Color _highlightColor;
    Color _initialColor;
    SpriteRenderer _spriteRenderer;
    /// <summary>
    /// Set on mouse enter and cleared on mouse exit, so only the tile under the pointer responds to
    /// a right click.
    /// </summary>
    private bool _canDestroy;

    void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _initialColor = _spriteRenderer.color;
    }

    void Update()
    {
        if (GameManager.Instance.Phase == Phase.CombatPhase)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Mouse1) && _canDestroy)
        {
            Retreat();
        }
    }

    /// <summary>
    /// Needs a Tile component on the same object to read the type.
    /// </summary>
    private void Retreat()
    {
        // The refund goes to this tile's own type.
        TileType tileType = GetComponent<Tile>().TileType;
        if (tileType == TileType.BlackTile)
        {
            PlatformCreator.Instance.blackTiles++;
        }
        else if (tileType == TileType.WhiteTile)
        {
            PlatformCreator.Instance.whiteTiles++;
        }
        UIManagement.Instance.UpdateUI();
        Destroy(gameObject);
    }

    private void OnMouseEnter()
    {
        _spriteRenderer.color = _highlightColor;
        _canDestroy = true;
    }

    private void OnMouseExit()
    {
        _spriteRenderer.color = _initialColor;
        _canDestroy = false;
    }
}
