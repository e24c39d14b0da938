/*
 * A placed tile of black or white type. White tiles record when the player touches them. During
 * combat, a right click while the player touches one heals the player by the set amount, plays a
 * sound and destroys the tile.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    private bool canRecover;
    [SerializeField] private TileType tileType;
    public TileType TileType => tileType;
    [SerializeField] private int recoverAmount;
    private PlayerHealth playerHealth;
    [SerializeField] private AudioClip destroyBlockSFX;
    void Start()
    {
        playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        // The click needs no hover, so every white tile the player is touching is used up by the
        // same click.
        if (canRecover && GameManager.Instance.Phase == Phase.CombatPhase && Input.GetKeyDown(KeyCode.Mouse1))
        {
            playerHealth.Recover(recoverAmount);
            AudioManager.Instance.PlaySFX(destroyBlockSFX);
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (tileType == TileType.WhiteTile && collision.gameObject.CompareTag("Player"))
        {
            // Black tiles never set this, so they cannot heal.
            canRecover = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision) {
        if (tileType == TileType.WhiteTile && collision.gameObject.CompareTag("Player"))
        {
            canRecover = false;
        }
    }
}
