/*
 * Checks player movement in two settings. The first is MainGame's own player. The second is a
 * scene built in code around a bare PlayerMovement on a 20-unit-wide ground box, which tests the
 * controller without the rest of the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void ThePlayerWalksTurnsJumpsFallsAndLands()
    {
        Start("MainGame", "wait 1", "axis 1", "wait 25");
        Transform player = Player.transform;
        Animator animator = Player.GetComponent<Animator>();
        Assert.InRange(player.position.x, 2f, 3f);
        Assert.Equal(0, player.eulerAngles.y);
        Assert.True(animator.GetBool("isRunning"));
        Do("axis -1", "wait 1");
        // Walking left turns the player 180 degrees about y.
        Assert.Equal(180, player.eulerAngles.y);

        Assert.Contains("sound Jump", Printed("axis 0", "hold Jump", "wait 5", "release Jump"));
        Assert.True(player.position.y > -2 && animator.GetBool("isJumping") && animator.GetFloat("YVelocity") > 0);
        Do("wait 40");
        Assert.Equal(-6.2f, Player.GetComponent<Rigidbody2D>().velocity.y, 1);
        Do("wait 60");
        // After landing, the player rests at y -2.5 and the jumping flag is cleared.
        Assert.Equal(-2.5f, player.position.y, 3);
        Assert.False(animator.GetBool("isJumping"));
    }

    [Fact]
    public void TheStateMachineControllerWalksJumpsAndLands()
    {
        PlayerMovement controller = null;
        // Replaces the built scenes with one made in code. The controller is captured so the
        // asserts can reach it after LoadScene(0).
        SceneManager.buildScenes = new (string, System.Action)[]
        {
            ("StateMachine", () =>
            {
                var ground = new GameObject("Ground") { layer = 6 };
                ground.transform.position = new Vector3(0, -1, 0);
                ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
                var body = new GameObject("Body");
                body.AddComponent<Rigidbody2D>();
                body.AddComponent<BoxCollider2D>();
                body.AddComponent<Animator>();
                // The mask holds only bit 6, which is the ground's layer.
                controller = body.AddComponent<PlayerMovement>().Set("_speed", 250f).Set("_jumpForce", 500f).Set("_groundLayer", (LayerMask)(1 << 6));
            }),
        };
        Do("axis 1", "release Jump");
        SceneManager.LoadScene(0);
        Do("wait 5");
        // With axis 1 held and _speed at 250, the horizontal velocity settles at 5.
        Assert.Equal(5f, controller.Rigidbody.velocity.x, 3);
        Assert.True(controller.Animator.GetBool("isRunning"));

        Do("axis 0", "hold Jump", "wait 1", "release Jump");
        Assert.True(controller.Animator.GetBool("isJumping") && controller.Rigidbody.velocity.y > 9);
        Do("wait 1");
        Assert.True(controller.Animator.GetBool("isJumping"));
        Do("wait 100");
        Assert.False(controller.Animator.GetBool("isJumping"));
        // The ground is centred at y -1 and is one unit tall, so its top is at -0.5. The body box
        // is one unit tall, so its centre rests at 0.
        Assert.Equal(0f, controller.transform.position.y, 3);
    }
}
