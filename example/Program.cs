/*
 * Runs the block system without a screen and reports on the result. It checks the arguments, puts
 * persistent data in a folder under the user's application data, and registers the layers, prefabs
 * and scenes. It then loads the menu scene and fills its fields the way a user would. Next it
 * creates the named world, if asked to, and opens it through the menu. It runs frames until the
 * block groups settle and prints the world size, the mesh vertex total and a count per block type.
 */
using System;
using System.IO;
using System.Linq;
using ixleLin.BlockSystem.Example;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Menu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Accepts only "create NAME", "create NAME X Y Z" or "load NAME"; for example "create a 1" has
// three arguments, so it prints the usage and exits with 1.
if (args.Length < 2 || (args[0] != "create" && args[0] != "load") || (args[0] == "create" && args.Length != 2 && args.Length != 5))
{
    Console.WriteLine("usage: create NAME [X Y Z] | load NAME");
    return 1;
}

Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "ixleLin", "BlockSystem");
Directory.CreateDirectory(Application.persistentDataPath);
Scenes.Register();

SceneManager.LoadScene(Scenes.Menu);
EngineHost.RunFrame();

var menu = GameObject.Find("Menu").GetComponent<CreateMenu>();
GameObject.Find("InputField").GetComponent<InputField>().text = args[1];
if (args[0] == "create")
{
    if (args.Length == 5)
    {
        // Each size is written both to its field and to the menu's update method, so the menu's
        // value matches the text in its field.
        GameObject.Find("SizeX").GetComponent<InputField>().text = args[2];
        menu.UpdateSizeX(args[2]);
        GameObject.Find("SizeY").GetComponent<InputField>().text = args[3];
        menu.UpdateSizeY(args[3]);
        GameObject.Find("SizeZ").GetComponent<InputField>().text = args[4];
        menu.UpdateSizeZ(args[4]);
    }

    menu.ButtonCreateWorld();
}

// Both commands end here, so a created world is opened in the same way as a loaded one.
menu.ButtonTestWorld();

// Frames until the groups are built and the grass has been checked once
var world = BlockWorld.GetBlockWorld();
// Runs at least 25 frames, then keeps going while any block group under the world reports
// Modified.
for (var frame = 0; frame < 25 || Scenes.Groups(world).Any(g => g.Modified); frame++)
{
    EngineHost.RunFrame();
}

var size = world.WorldDetails.WorldSize;
Console.WriteLine($"World {world.WorldDetails.WorldName}, size {size.x} x {size.y} x {size.z}");
// Groups without a MeshFilter are left out of both the group count and the vertex total.
var meshes = Scenes.Groups(world).Select(g => g.GetComponent<MeshFilter>()).Where(m => m != null).ToList();
Console.WriteLine($"Groups built: {meshes.Count}, vertices: {meshes.Sum(m => m.mesh.vertices.Length)}");
// Ordered by the enum's value, so the output is the same from one run to the next.
foreach (var count in Scenes.CountBlocks(world).OrderBy(c => c.Key))
{
    Console.WriteLine($"  {count.Key}: {count.Value}");
}
return 0;
