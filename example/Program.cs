// The start: plays the Unity engine's part.
using System;
using System.Reflection;
using UnityEngine;

var host = new Host();
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine(host.Frame(line));
}

public class Host
{
    static Vector3 walls = new(20f, float.MaxValue, 20f);
    public GameObject fish = new(), player = new(), follower = new();
    public Rigidbody fishBody, playerBody;

    public Host()
    {
        fishBody = fish.AddComponent<Rigidbody>();
        fish.AddComponent<FishController>();
        playerBody = player.AddComponent<Rigidbody>();
        playerBody.mass = 10f;
        player.AddComponent<Movement>();
        player.transform.position = new(0f, 1f, 0f);
        // As a scene would.
        typeof(Jumper).GetField("follower", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(player.AddComponent<Jumper>(), follower);
        fish.SendMessage("Start");
        player.SendMessage("Start");
    }

    public string Frame(string line)
    {
        Input.words = line.Split();
        player.SendMessage("FixedUpdate");
        fish.SendMessage("Update");
        player.SendMessage("Update");
        playerBody.velocity.Y -= 9.81f * Time.deltaTime;
        fish.transform.position += fishBody.velocity * Time.deltaTime;
        player.transform.position += playerBody.velocity * Time.deltaTime;
        // walls has an unbounded y, so only x and z are held to ±20; a fish at z 20.3 goes back to
        // 20 and gets a wall hit.
        var inside = Vector3.Clamp(fish.transform.position, -walls, walls);
        if (inside != fish.transform.position)
        {
            fish.transform.position = inside;
            Hit(fish, "wall");
        }
        if (player.transform.position.y < 0f)
        {
            // Landing zeroes height and fall speed before the water hit is reported.
            player.transform.position.Y = playerBody.velocity.Y = 0f;
            Hit(player, "WaterPlane");
        }
        Time.time += Time.deltaTime;
        return $"{Time.time:0.00} fish {fish.transform.position:0.00} {fish.transform.eulerAngles.y:0.0}° player {player.transform.position:0.00} follower {follower.transform.position:0.00}";
    }

    /// <summary>
    /// The collider sits on a new object whose layer is the name's index in layers.txt (-1 if
    /// absent), with one default contact.
    /// </summary>
    public static void Hit(GameObject thing, string layer) => thing.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject { layer = LayerMask.NameToLayer(layer) }.AddComponent<Collider>(), contacts = [new()] });
}
