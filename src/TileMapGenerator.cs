using System.Collections.Generic;
using UnityEngine;

public class TileMapGenerator : MonoBehaviour
{
    public GameObject SharkModel;
    /// <summary>
    /// Kept index-aligned with tilePrefabIndex, so entry i of each list describes the same seed.
    /// </summary>
    List<Vector3> seeds = new List<Vector3>(); //The list of points we generate.
    List<int> tilePrefabIndex = new List<int>(); //Stores which tilePrefab index was used to generate a given seed.
    public GameObject[] tilePrefabs; //Our tile prefabs (which will first be used when making the seeds).
    public GameObject[] oceanPrefabs;
    public GameObject Container;
    public GameObject AirBlock;
    public int cols; //How many columns our map has.
    public int rows; //How many rows our map has
    public int NumOfSeeds;
    public GameObject PufferFish;


    // Start is called before the first frame update
    void Start()
    {
        Create_Animals();
        CreateRandomPoints();
        GenerateMap();
        Create_BackBlocksToAvoidHoles();

    }

    private void Create_BackBlocksToAvoidHoles()
    {
        for (int x = 0; x > rows; x--)
        {
            for (int y = 0; y > cols; y--)
            {
                Instantiate(AirBlock, new Vector3(x + 30, y + 10, 1), Quaternion.identity);
            }
        }
    }

    private void Create_Animals()
    {
        // Gives 1 to 199 spawns, with each spawn adding one shark and one pufferfish.
        int spawnCount = Random.Range(1,200);
        int i = 0; 
        while (i < spawnCount)
        {
            // x is from -20 to 19 and y from -200 to -1, at z -2 so the animals draw in front of
            // tiles at z 0 and 1.
            Vector3 SharkLocation = new Vector3(Random.Range(-20, 20), Random.Range(-200, 0), -2);
            Vector3 PufferFishLocation = new Vector3(Random.Range(-20, 20), Random.Range(-200, 0), -2);

            Instantiate(SharkModel, SharkLocation, Quaternion.identity);
            Instantiate(PufferFish, PufferFishLocation, Quaternion.identity);

            i++;
        }


    }

    private void CreateRandomPoints()
    {
        for (int i = 0; i < NumOfSeeds; i++) //For however many points we want,
        {
            // The seed x comes from rows and y from cols, both with exclusive maxima. A float
            // point from an int range lands on whole numbers.
            Vector3 tempPoint = new Vector3(Random.Range(0, rows), Random.Range(0, cols), 1); //Create a random point with a z of 1 (so it is "deeper" in the scene than our tiles)
            
            seeds.Add(tempPoint); //Add the point to our collection of seeds
            
            // Gives 0 to 3, so tilePrefabs needs at least 4 entries, plus more for the replaced
            // values below.
            int chosenTilePrefab = Random.Range(0, 4); //Determine which tile prefab to use
            if (chosenTilePrefab == 3)
            {
                
                // A 3 becomes 8 when y is at least 150, 7 from 100, 6 from 50 and 5 from 0, so
                // tilePrefabs needs at least 9 entries.
                if (tempPoint.y >= 150)
                {
                    chosenTilePrefab = 8;
                   
                }
                else if (tempPoint.y >= 100)
                {
                    chosenTilePrefab = 7;
                }
                else if (tempPoint.y >= 50)
                {
                    chosenTilePrefab = 6;
                }
                else if (tempPoint.y >= 0)
                {
                    chosenTilePrefab = 5;
                }
            }
            else if (chosenTilePrefab == 4)
            {
                if (tempPoint.y >= 50)
                {
                    chosenTilePrefab = 10;
                }
                else if (tempPoint.y >= 100)
                {
                    chosenTilePrefab = 11;
                }
                else if (tempPoint.y >= 150)
                {
                    chosenTilePrefab = 12;
                }
                else if (tempPoint.y >= 200)
                {
                    chosenTilePrefab = 9;
                }
            }

            tilePrefabIndex.Add(chosenTilePrefab); //Save the chosen tile prefab index to use later when generating our map.
            // Seeds get a tile too, and each is parented to Container to keep the hierarchy
            // grouped.
            GameObject temp = Instantiate(tilePrefabs[chosenTilePrefab], tempPoint, Quaternion.identity); //Create the Map seeds (which will be larger chunks of our map).
            temp.transform.parent = Container.transform;
        }
    }

    /// <summary>
    /// Throws if seeds is empty, so NumOfSeeds must be at least 1 before GenerateMap runs.
    /// </summary>
    private int FindClosestPoint(Vector3 point)
    {
        int closestIndex = 0; //Stores which point in our list of seeds is closest to the point being passed in.
        float closestDistance = Vector3.Distance(point, seeds[0]); //Stores the distance to whichever seed within seeds is currently closest

        for (int i = 0; i < seeds.Count; i++) //Go through all seeds.
        {
            float distance = Vector3.Distance(point, seeds[i]); //Calculate the distance from the point being passed in to the seed we are currently looking at.
            // The strict less-than keeps the lower index on ties, so equal distances favour the
            // earlier seed.
            if (distance < closestDistance) // If this distance is less than what is currently marked as closest,
            {
                closestDistance = distance; //save the distance as closest
                closestIndex = i; //save the index as the closest
            }
        }

        return closestIndex; //Return which seed is closest to the given point.
    }

    public void GenerateMap()
    {

        for (int x = 0; x > rows; x--)
        {
            for (int y = 0; y > cols; y--)
            {
                Vector3 tempPos = new Vector3(x + 20, y + 20, 0); //Create a point that represents this tiles position.
      
                // Uses Vector3 equality at the seeds' z of 1, and it matches because seeds hold
                // whole-number coordinates.
                if (seeds.Contains(new Vector3(tempPos.x, tempPos.y, 1)))
                    continue;   // Skip making a tile on top of our seeds.

                // tilePrefabIndex maps the closest seed to the prefab that seed used, giving
                // Voronoi-style regions.
                int closestSeedIndex = FindClosestPoint(tempPos); //Determine which point this tile is closest to.

                //Create tile at tempPos using the tile prefabs, the tilePrefabIndex will use its corresponding tile to build it.
                GameObject temp = Instantiate(tilePrefabs[tilePrefabIndex[closestSeedIndex]], tempPos, Quaternion.identity);
                temp.transform.parent = Container.transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
