// Plays the engine's part: builds the scene, sends Start, then a frame a word, and a physics step in the next.
// Words: a number sets the horizontal axis, space presses jump, another touches an object of that tag.
using System;
using UnityEngine;

var planet = new GameObject { layer = 8 };
planet.AddComponent<Collider2D>().radius = 5;
var mesh = planet.AddComponent<MeshFilter>().mesh;
planet.AddComponent<TestPlanet>();
planet.AddComponent<Rotate>();
var player = new GameObject();
player.transform.position = new Vector3(0, 5, 0);
var body = player.AddComponent<Rigidbody2D>();
var animator = player.AddComponent<Animator>();
var script = player.AddComponent<PlayerExt>();
script.spriteObject = player;
script.currentPlanet = planet;
script.groundCheck = player.transform;
script.whatIsGround = new LayerMask { value = 1 << planet.layer };
script.PanelLose = new GameObject();
script.PanelLose.SetActive(false);
script.PanelWin = new GameObject();
script.PanelWin.SetActive(false);
planet.SendMessage("Start");
player.SendMessage("Start");
Console.WriteLine($"planet: {mesh.vertices.Length} vertices, {mesh.normals.Length} normals, {mesh.uv.Length} uvs, {mesh.triangles.Length / 3} triangles");
foreach (var word in args)
{
    Input.space = word == "space";
    if (float.TryParse(word, out float axis)) Input.horizontal = axis;
    else if (!Input.space) player.SendMessage("OnTriggerEnter2D", new GameObject { tag = word }.AddComponent<Collider2D>());
    player.SendMessage("Update");
    Input.space = false;
    player.SendMessage("FixedUpdate");
    planet.SendMessage("Update");
    player.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * 0.02f;
    Console.WriteLine($"{word}: moving ({body.velocity.x:F2}, {body.velocity.y:F2}) scale.x {player.transform.localScale.x} {string.Join(" ", animator.parameters)} spin {planet.transform.rotation.eulerAngles.y} won {script.PanelWin.activeSelf} lost {script.PanelLose.activeSelf}");
}
