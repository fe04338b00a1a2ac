/*
 * Moves this object along a PathWay's nodes. Each frame while following, it slerps its rotation
 * toward the target node, steps forward, and advances the target once it is within 2 units. Past
 * the last node of a non-circular path it stops moving and swaps cameraFollow1 for cameraFollow2;
 * circular paths wrap back to node 0. The object's name also picks a run animation each frame.
 * Following is switched on only by setCustomStartNode, which Start calls when isCustomStart is
 * set; setNewPath resets to node 0 but leaves following off.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour 
{
	public GameObject cameraFollow1;
	public GameObject cameraFollow2;

	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex=0;
	private Transform currentNodeTransform;
	public bool isCustomStart=false;
	bool follow=true;
	Animator animator;
	public Transform myBike;
	public Transform player;

	void Start ()
	{
			animator=player.GetComponent<Animator>();
		follow = false;


			print("TrainWayPointFollow starts");
			if(isCustomStart)
			{
				setCustomStartNode(objectToMoveTowards.gameObject);
			}
			else
			{
				// Without a custom start, objectToMoveTowards keeps its inspector value rather
				// than being set to this node.
				currentNodeTransform=path.nodes[currentNodeIndex].transform;
			}
	}
	

	void Update () 
	{
				if (gameObject.name.Equals("LION") || 
		    gameObject.name.Equals("BEAR") ||
			gameObject.name.Equals("HIPPOPOTAMUS")) {			
			gameObject.animation.Play("run");
				}
		if (gameObject.name.Equals("Deer new2")) {			
			gameObject.animation.Play("RunLoop");
		}
		if (gameObject.name.Equals("Wolf") || gameObject.name.Equals("cheetah")||gameObject.name.Equals("cheetah_black") 
		   ) {			
			gameObject.animation.Play("Run");
		}
		if (gameObject.name.Equals("ZEBRA")) {			
			gameObject.animation.Play("galop");
		}
		if (gameObject.name.Equals("ELEPHANT")) {			
			gameObject.animation.Play("amble");
		}
				if(follow  )
				{
						var targetRotation = Quaternion.LookRotation(objectToMoveTowards.position - transform.position);
						float step = Mathf.Clamp01(turnSpeed * Time.deltaTime);  
						
						transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, step);
						
	
						// Clamp01 caps the per-frame distance at 1 before it is doubled, so each
						// frame moves at most 2 units.
						float distance = Mathf.Clamp01(speed * Time.deltaTime);
						Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
	
						if(currentNodeIndex<path.nodes.Length)
						{
						transform.position += transform.forward * distance*2;
						checkAndChangeNextNode();
				
						}

						else
						{
							cameraFollow1.SetActive(false);
							cameraFollow2.SetActive(true);


						}
				
				}
	}
	

	void checkAndChangeNextNode()
	{
			
				// This runs only while currentNodeIndex is in range. The increment can push the
				// index to nodes.Length, which Update treats as the end of a non-circular path.
				if((transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2 )
				{
						currentNodeIndex ++;
						if(currentNodeIndex<path.nodes.Length)
						{
							objectToMoveTowards = path.nodes[currentNodeIndex];
						}
				}
				// On a circular path the index wraps to 0 once the last node is reached.
				// The past-the-end camera swap is then never reached.
				if(path.isCircular && path.nodes.Length == currentNodeIndex)
				{
						currentNodeIndex = 0;
						objectToMoveTowards = path.nodes[currentNodeIndex];
					
						currentNodeTransform=path.nodes[currentNodeIndex].transform;
				}
				
			
	}
	public void setNewPath(PathWay path_)
	{
		print("setting New Path for"+gameObject.name);
		path = path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTransform=path.nodes[currentNodeIndex].transform;
		follow = false;
	}
	
	public void setCustomStartNode(GameObject customStartNode)
	{
		print("setting new path with custom node");
		// If no node has the custom node's name, the index and target stay unchanged but following
		// still starts.
		for (int i = 0; i < path.nodes.Length; i++) {

						if (customStartNode.name == path.nodes [i].name) {
				
								print ("---->customNodeIndex:" + i);
								currentNodeIndex = i;
								objectToMoveTowards = path.nodes [i];
								currentNodeTransform = objectToMoveTowards.transform;
								break;
						}
				
				}
			follow = true;
	}
}
