/*
 * Spawns RobotAI prefabs near the Target on a timer. Update counts time up to SpawnDelay, then
 * calls RandomSpawn. RandomSpawn uses the first spawn point whose distance to Target lies strictly
 * between MinDist and MaxDist. With SpawnSingle set, the timer restarts only once the last spawn
 * is gone or inactive.
 */
using UnityEngine;

public class TransformableAISpawner : MonoBehaviour {

    public GameObject Target;

    public GameObject RobotAIPrefab;
    public Transform[] SpawnPoints;

    public float MaxDist;

    public float MinDist;

	public float SpawnDelay;

	public bool SpawnSingle;
	GameObject spawnedai;

	float time;

	bool spawn;
	// Use this for initialization
	void Start () {

		spawnedai=null;
		spawn=true;
	}
	

	void Update () {
		if(SpawnSingle){
		if(spawnedai==null || spawnedai.activeInHierarchy==false ){
				if(spawn==false){

					spawn=true;
					time=0;
				}
			}
		
		}

		if(spawn && time>SpawnDelay){
			time=0;
		RandomSpawn();

			if(SpawnSingle)
			spawn=false;
		}
		else
		{
			time+=Time.deltaTime;
		}
	}

    public void RandomSpawn()
    {

        // If no point is in range, nothing spawns and spawnedai keeps its old value.
        foreach (var item in SpawnPoints)
        {


            float dist = Vector3.Distance(item.position, Target.transform.position);
            if (dist < MaxDist && dist > MinDist)
            {
				spawnedai=Instantiate(RobotAIPrefab, item.position, Quaternion.identity);

				spawnedai.GetComponent<RobotAI>().Target= Target.transform;
                break;
            }

        }
    }

    /// <summary>
    /// Retargets future spawns. In single mode it also retargets the live robot and its HumanoidAI
    /// child, whose own Target would otherwise stay on the old player.
    /// </summary>
    public void ChangePlayer(GameObject p)
    {
        Target = p;

		if(SpawnSingle && spawnedai!=null)
		{

			spawnedai.GetComponent<RobotAI>().Target=p.transform;

			if(spawnedai.GetComponent<RobotAI>().GetComponentInChildren<HumanoidAI>())
			{
				spawnedai.GetComponent<RobotAI>().GetComponentInChildren<HumanoidAI>().Target=p.transform;
			}
		}




    }
}
