using UnityEngine.UI;
using UnityEngine;

public class DemoDataScript : MonoBehaviour
{
	[Header("Enemy Properties")]
	public GameObject[] enemySpawnPoints;
	public GameObject Enemy;
	public Transform[] wayPointGroup;
	public int randomSpawnEnemies;
	public int randomSpawnPosition;
	public int randomWayPointGroup;
	[Header("Player Properties")]
	public GameObject PlayerObject;
	public int playerRandomPoints;
	[Header("Target Properties")]
	public GameObject[] targetSpwanPoints;
	public GameObject[] targetObject;
	public int targetRandomPoints;
	public GameObject[] targetWayPoints;
	public GameObject general;
	[Header("Mission Bool Checks")]
	public bool GeneralMission;
	public bool RescueMission;
	public bool bombPlantingMission;
	public bool HackingMission;
	public static int MegaMission;
	[Header("Mission Checks")]
    public GameObject GeneralsData;
    public GameObject ResuceData;
    public GameObject BombsData;
	public GameObject HackingData;
	public GameObject[] RandomRescuePoints;
	public GameObject[] ButtonAndtext;
	//Minimum And Maxmimum Limits
	public int min = 3;
	public int max = 12;
	[Header("Rescue Mission Data Prop")]
	//Assign The Characters Object
    public GameObject[] Characters = new GameObject[2];
	/// <summary>
	/// Flags are reset before Start reads the category, so only the mission chosen for this load is
	/// set.
	/// </summary>
	void Awake()
	{
		//Intializing The Bools Checks With False
		GeneralMission = false;
		bombPlantingMission = false;
		RescueMission = false;
		HackingMission = false;
		//Player Getting From The Scene
		PlayerObject = GameObject.FindGameObjectWithTag("PlayerMain");
	}
    /// <summary>
    /// Spawn points must be gathered before any mission method runs, since the general and player
    /// both index into this array.
    /// </summary>
    void Start()
    {
		//Target Points Getting The Self GameObjects From The level By Tag Name
		targetSpwanPoints = GameObject.FindGameObjectsWithTag("GeneralPoints");
		//checking The Category Index Is Equals To One Then the Mission Index Is True For Generals
		if (DatabaseScript.catagoryIndex == 1)
		{
			// Category 1 general, 2 bomb, 3 rescue, 4 hacking; any other value leaves every
			// mission flag false and only enemies and player spawn.
			GeneralMission = true;
		}
		//Checking The Category Index Is Equals To Two Then the Mission Index Is True For Bombs
		if (DatabaseScript.catagoryIndex == 2)
		{
			bombPlantingMission = true;
		}
		//Checking The Category Index Is Equals To Three Then the Mission Index Is True For Rescue
		if (DatabaseScript.catagoryIndex == 3)
		{
			RescueMission = true;
		}
		//Checking The Category Index Is Equals To Four Then the Mission Index Is True For Hacking
		if (DatabaseScript.catagoryIndex == 4)
		{
			HackingMission = true;
		}
		//General Missions Checking
        if (GeneralMission == true)
        {
			//Active The General DataSet Mission In The Scene
            GeneralsData.SetActive(true);
            // Runs before PlayerSpawnMethod, so playerRandomPoints is still zero here and the
            // general never spawns at point 0, unless it is the only point.
            GeneralMissionActive();
            //Dialogs
            GameObject.Find("Dialog Manager").GetComponent<DialogTrigger>().dialog.sentances[0] = "Eliminate The GENERAL ...";
			//Deactive All The Other DataSets For Showing The Only DataSets Of the Mission
            BombsData.SetActive(false);
			HackingData.SetActive(false);
			ResuceData.SetActive(false);
		}
		if(bombPlantingMission == true)
		{
			//Active The Bomb DataSet Mission In The Scene
			BombsData.SetActive(true);
			bombPlantMissionActive();
			//Dialogs
			GameObject.Find("Dialog Manager").GetComponent<DialogTrigger>().dialog.sentances[0] = "Plant The Bomb at Specific Place...";
			//Deactive All The Other DataSets For Showing The Only DataSets Of the Mission
			GeneralsData.SetActive(false);
			HackingData.SetActive(false);
			ResuceData.SetActive(false);

		}		
		if(RescueMission == true)
		{
			//Active The Rescue DataSet Mission In The Scene
			ResuceData.SetActive(true);
			RescueSpawnMethod();
            //Dilogs
            GameObject.Find("Dialog Manager").GetComponent<DialogTrigger>().dialog.sentances[0] = "Rescue The Missing Person...";
			//Deactive All The Other DataSets For Showing The Only DataSets Of the Mission
			BombsData.SetActive(false);
			GeneralsData.SetActive(false);
			HackingData.SetActive(false);
		}
		// Hacking mission turns the rescue data off first and the hacking data on last, unlike the
		// other branches.
		if(HackingMission == true)
		{
			//Deactive The Rescue DataSet Mission In The Scene
			ResuceData.SetActive(false);
			HackLaptopMission();
			//Dilogs
			GameObject.Find("Dialog Manager").GetComponent<DialogTrigger>().dialog.sentances[0] = "Find the Laptop and Collect the Sensitive INFORMATION..";
			//Deactive All The Other DataSets And Active The Hacking DataSet Of the Mission
			BombsData.SetActive(false);
			GeneralsData.SetActive(false);
			HackingData.SetActive(true);
		}
		//Called The Enemy Spawning Method
		EnemySpawnMethod();
		//Called The Player Spawning Method
		PlayerSpawnMethod();
	}	
	/// <summary>
	/// Re-rolls only once, so the player can still land on the target point; with one spawn point
	/// both always share it.
	/// </summary>
	void PlayerSpawnMethod()
	{
		//Getting The Player Randomeley Points
		playerRandomPoints = Random.Range(0,targetSpwanPoints.Length);
		//Getting The Player Different Points From The Target Points
		if(playerRandomPoints == targetRandomPoints)
		{
			playerRandomPoints = Random.Range(0,targetSpwanPoints.Length);
		}
		//Player Spawning At The Relevant Points
		PlayerObject.transform.position = targetSpwanPoints[playerRandomPoints].transform.position;
		//Player Simmilar Rotation
		PlayerObject.GetComponentInChildren<SmoothMouseLook>().originalRotation = Quaternion.Euler(0,targetSpwanPoints[playerRandomPoints].transform.eulerAngles.y, 0);
	}
	/// <summary>
	/// Each enemy picks its spawn point and waypoint group independently, so several enemies may
	/// share a point.
	/// </summary>
	void EnemySpawnMethod()
	{
		//Enemy Getting All Points
		enemySpawnPoints = GameObject.FindGameObjectsWithTag("SpawnPoints");
		//Getting The Number Of Enemies Randomeley Between The Limits
		randomSpawnEnemies = Random.Range(min,max);
		for(int a = 0; a < randomSpawnEnemies; a++)
		{
            //Getting The Way_Point Randomeley  From The Group
            randomWayPointGroup = Random.Range(0,wayPointGroup.Length);			
			//Getting The Enemy Randomeley from Spawn Points Grousps
			randomSpawnPosition = Random.Range(0,enemySpawnPoints.Length);
			//if The Enemy Is Assigned
			if(Enemy != null)
			{
                //Unity Instiate Method To Instiate Clonw Of Enemy
                GameObject enemyClone = Instantiate(Enemy,enemySpawnPoints[randomSpawnPosition].transform.position,Quaternion.identity);
                //Getting The Point Of Way ffrom The wayPoint Group
                enemyClone.GetComponent<AI>().waypointGroup =  wayPointGroup[randomWayPointGroup].GetComponent<WaypointGroup>();
            }
            else
            {
                //Debug Error When The Enemy Is null
                Debug.LogError("Assign The Enemy First");
            }
		}
	}
	/// <summary>
	/// Exactly one "Trigger" object stays active as the bomb site; all others are disabled.
	/// </summary>
	void bombPlantMissionActive()
	{
		//Getting The Target Objects From The level By Tag Name
		targetObject = GameObject.FindGameObjectsWithTag("Trigger");
		//This Line Of Code is For Getting The Target Points Randomely
		targetRandomPoints = Random.Range(0, targetObject.Length);
		//Apply for Loop For Looping The Target Obejcts For Setting It Out Of Focus 
		for(int a = 0; a < targetObject.Length;a++)
		{
			//Initiat The Condition For Getting The Random Points From The Target Objects
			if(a == targetRandomPoints )
			{
				//Active The Target Objects Out Of Focus
				targetObject[a].SetActive(true);
			}
			else
			{
				//Enable The Only One Target Object And Disable Other Objects
				targetObject[a].SetActive(false);

			}
		}
	}
	/// <summary>
	/// The general prefab is loaded from Resources by the name "Target" and spawned at one random
	/// general point.
	/// </summary>
	void GeneralMissionActive()
	{
		//Loading The General Object From The Resources
		general = Resources.Load("Target") as GameObject;
		//Deactive The Dialog Button And Text
		for(int a =0; a < ButtonAndtext.Length; a++)
		{
			ButtonAndtext[a].SetActive(false);
		}
		//Target Points Getting The Self GameObjects From The level By Tag Name
		targetWayPoints = GameObject.FindGameObjectsWithTag("GeneralWayPoints");
		//This Line Of Code is For Getting The Target Points Randomely
		targetRandomPoints = Random.Range(0,targetSpwanPoints.Length);
		//Getting The Player Different Points From The Target Points
		while(targetRandomPoints == playerRandomPoints && targetSpwanPoints.Length > 1)
		{
			targetRandomPoints = Random.Range(0,targetSpwanPoints.Length);
			//Debugging Above Spawn Random Poitns
            print("spawn point is "+ targetRandomPoints);
		}
		//Apply For Loop For Looping The Target Spawning Points For Ramdom Spawning
		for(int a = 0; a < targetSpwanPoints.Length; a++)
		{
			//if the Target Object Is Not Null And All Other Necessery Things Are  Fine For Ramdomely Spawing Of The Target
			if(general != null)
			{
				//Initiating The Condition For Getting The Random Values For Target Spwaning Points
				if( a == targetRandomPoints )
				{               
                    //Spawning the Target  With Instiantiating Method At Ramdomely Points
                    Instantiate(general,targetSpwanPoints[targetRandomPoints].transform.position,Quaternion.identity);
				}
			}
			else
			{
                //Debugg For Error 
                Debug.LogError("Assign The General Object to Slot");
			}
		}
	}
	/// <summary>
	/// One random character prefab from Resources/Characters is placed at one random rescue point.
	/// </summary>
	void RescueSpawnMethod()
	{
        //Stop All The Corotuines
        StopAllCoroutines();
		//Deactive The Dialog Button And Text
		for(int a =0; a < ButtonAndtext.Length; a++)
		{
			ButtonAndtext[a].SetActive(false);
		}
		//Target Points Getting The Self GameObjects From The level By Tag Name
		RandomRescuePoints = GameObject.FindGameObjectsWithTag("RescuePoints");
		//Array Conatining The Characters From The Resource The Array Object Are Filled From The Resource Folder
		Characters = Resources.LoadAll<GameObject>("Characters");
		//Getting Characters Randomeley
		int randomCharacter = Random.Range(0,Characters.Length);
		//Getting The Characters Randomeley Position From The Rescue Points
		int randomRescuePoint = Random.Range(0, RandomRescuePoints.Length);
		//Loop For Spawning The Characters At Random Locations
		for(int a = 0; a < RandomRescuePoints.Length; a++)
		{
			//Condition For Getting The Ramdom Locations
			if( a == randomRescuePoint)
			{
				//Unity Object Instantiation Method For Spawning The Characters At Target Locations
				Instantiate(Characters[randomCharacter],RandomRescuePoints[randomRescuePoint].transform.position,Quaternion.identity);
			}
		}
	}
	/// <summary>
	/// Only one "Targets" object stays active as the laptop location.
	/// </summary>
	void HackLaptopMission()
	{
		//Getting The Target Objects From The level By Tag Name
		targetObject = GameObject.FindGameObjectsWithTag("Targets");
		//Getting The Laptop Location Randomeley
		int hackingLocations = Random.Range(0, targetObject.Length);
		//Checking The Conditino If  The Target Points And Laptop Locations Are Not Same
		if( targetRandomPoints == hackingLocations)
		{
			hackingLocations = Random.Range(0, targetObject.Length);
		}
		//Apply for Loop For Looping The Target Obejcts For Setting It Out Of Focus 
		for(int a = 0; a < targetObject.Length;a++)
		{
			//Initiat The Condition For Getting The Random Points From The Target Objects
			if(a == hackingLocations )
			{
				//Active The Target Objects Out Of Focus
				targetObject[a].SetActive(true);
			}
			else
			{
				//Enable The Only One Target Object And Disable Other Objects
				targetObject[a].SetActive(false);

			}
		}
	}
}
