/*
 * Checks the daytime building phase of MainGame by driving it with typed commands and reading
 * private fields. It covers the first frame's day setup, the one shared sound source, picking from
 * the black and white tile stocks, placing a tile at the mouse with a left click, and taking one
 * back with a right click. It also checks that nothing is placed or taken back outside building
 * mode or by night. Each test begins with Start, which loads the scene again.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DayTests
{
    /// <summary>
    /// The placement preview, read from the manager's private _platformFeedback field; the tests
    /// expect it shown only while building mode is on.
    /// </summary>
    private static GameObject Preview => Get<GameObject>(Game, "_platformFeedback");

    [Fact]
    public void TheFirstFrameStartsADay()
    {
        Start("MainGame", "wait 1");
        Assert.Equal(Phase.BuildingPhase, Game.Phase);
        Assert.Equal(1f, Bar);
        Assert.False(Get<GameObject>(Game, "spikes").activeSelf);
        Assert.False(Get<GameObject>(Game, "lifeBars").activeSelf);
        Assert.True(UIManagement.Instance.gameObject.activeSelf);
        Assert.Equal(Get<Color>(Game, "dayColor"), Camera.main.backgroundColor);
        // Both stocks begin at three tiles, as their on-screen counters show.
        Assert.Equal(("3", "3"), (Counter("BlackTileText"), Counter("WhiteTileText")));
        Assert.True(All<Void>()[0].GetComponent<Animator>().GetBool("isDay"));
        Assert.Equal(1, All<Spawner>()[0].EnemiesInWave);
    }

    [Fact]
    public void SoundsAndThemePlayThroughTheOneSharedSource()
    {
        Start("MainGame");
        // Expected order: the day change sound, then the day theme, then the placing sound, all at
        // volume 0.2.
        string printed = Printed("wait 1", "click UIManagement.SwitchToWhiteTile", "key Mouse0", "wait 1");
        Assert.Equal("sound ChangeDayNight at volume 0.2\ntheme DayTheme at volume 0.2\nsound CreateTile at volume 0.2\n", printed);
        Assert.Equal("DayTheme", Assert.Single(All<AudioSource>()).clip.name);
    }

    [Fact]
    public void PickingATileSpendsOneFromItsStockAndEntersBuildingMode()
    {
        Start("MainGame", "wait 1", "click UIManagement.SwitchToWhiteTile", "wait 1");
        Assert.Equal(2, Creator.whiteTiles);
        Assert.Equal("2", Counter("WhiteTileText"));
        Assert.Same(Creator.WhiteTilePrefab, Creator.ActualPrefab);
        Assert.True(Game.IsBuildingMode);
        Assert.True(Preview.activeSelf);
    }

    [Fact]
    public void APickOrTheModeButtonOnlyEntersAndAnEmptyStockRefuses()
    {
        Start("MainGame", "wait 1");
        Do("click UIManagement.SwitchToWhiteTile", "click UIManagement.SwitchToBlackTile");
        Assert.True(Game.IsBuildingMode);
        Assert.Same(Creator.BlackTilePrefab, Creator.ActualPrefab);
        // The black stock went from 3 to 2 on the first pick. Two more picks leave 0, and the
        // third finds it empty, so it stays at 0 and building mode stays on.
        Do("click UIManagement.SwitchToBlackTile", "click UIManagement.SwitchToBlackTile", "click UIManagement.SwitchToBlackTile");
        Assert.Equal((0, "0"), (Creator.blackTiles, Counter("BlackTileText")));
        Assert.True(Game.IsBuildingMode);

        // After a tile is placed, pressing the mode button twice still leaves building mode on:
        // the button only enters the mode and never toggles it off.
        Do("key Mouse0", "wait 1", "click GameManager.SwitchToBuildingMode", "click GameManager.SwitchToBuildingMode");
        Assert.True(Game.IsBuildingMode);
    }

    [Fact]
    public void ALeftClickPlacesThePickedTileAtTheMouse()
    {
        // Screen point (580, 180) puts the preview at world x 3, and the tile placed from there
        // lands at (3, -2).
        Start("MainGame", "wait 1", "click UIManagement.SwitchToWhiteTile", "mouse 580 180", "wait 1");
        Assert.Equal(3f, Preview.transform.position.x, 3);
        Do("key Mouse0", "wait 2");
        Vector3 placed = Assert.Single(All<Tile>()).transform.position;
        Assert.Equal((3f, -2f, 0f), (Round(placed.x), Round(placed.y), placed.z));
        Assert.Equal(TileType.WhiteTile, Get<TileType>(All<Tile>()[0], "tileType"));
        Assert.False(Game.IsBuildingMode);
        Assert.False(Preview.activeSelf);
    }

    [Fact]
    public void NoTileIsPlacedOutsideBuildingModeNorAtNight()
    {
        Start("MainGame", "wait 1", "key Mouse0", "wait 1");
        Assert.Empty(All<Tile>());
        Do("click UIManagement.SwitchToWhiteTile", "click UIManagement.StartNight", "key Mouse0", "wait 1");
        Assert.Empty(All<Tile>());
    }

    [Fact]
    public void ARightClickTakesBackTheHighlightedTileAndRefundsItsType()
    {
        Start("MainGame", "wait 1", "click UIManagement.SwitchToBlackTile", "mouse 580 180", "key Mouse0", "wait 2");
        Assert.Equal(Get<Color>(All<RetreatTile>()[0], "_highlightColor"), All<SpriteRenderer>()[0].color);
        // Black stock: 3, then 2 after the pick, then 3 again once the right click refunds it. The
        // white pick made in between stays spent at 2.
        Do("click UIManagement.SwitchToWhiteTile", "key Mouse1", "wait 1");
        Assert.Empty(All<Tile>());
        Assert.Equal((3, "3", 2), (Creator.blackTiles, Counter("BlackTileText"), Creator.whiteTiles));
    }

    [Fact]
    public void NoTileIsTakenBackAtNight()
    {
        Start("MainGame", "wait 1", "click UIManagement.SwitchToWhiteTile", "mouse 580 180", "key Mouse0", "wait 2");
        // The night starts before the right click, so the placed tile must survive it.
        Do("click UIManagement.StartNight", "key Mouse1", "wait 1");
        Assert.Single(All<Tile>());
    }

    /// <summary>
    /// Rounds to three decimals so that small float error in the placed position does not fail the
    /// exact tuple comparison.
    /// </summary>
    private static float Round(float value) => System.MathF.Round(value, 3);
}
