using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;


//This class defines the life and death of the seekerlights.  It manages the creation of the paths
//using the TreeNode<T> class, which it uses to radiate the search grid, find the player, and send a 
//command chain to the Enemy class.
public class seekerLightProtocol : MonoBehaviour
{
    public int rayCount;           //Number of points in circle about center
    public float rayLength;        //How far away each point is from the center.

    /// <summary>
    /// Set in Start as 360 / rayCount, e.g. rayCount 5 gives 72 degrees between rays.
    /// </summary>
    private float degreeDivide;    //make the search nodes equidistant - start as 72 degrees, 
    private int depth;             //keep track of how far awa4y you are from your root
    public GameObject Player;
    public GameObject Monkey;

    private int[] currentPath;
    private bool playerFound;      //stops the radiation once found.

    private TreeNode<Vector3> root = new TreeNode<Vector3>();  // the root the src/target for   paths

	// Use this for initialization
	void Start () {
        degreeDivide = 360f / rayCount;
        root.Value = transform.position;                //Center of a circle
	}
	
	// Update is called once per frame
	void Update () {
        // The tree grows by one depth level per frame. Once the player is found, the next frame
        // destroys this object.
        if (!playerFound)
            radiateCurrentDepth(depth);
        else Extinguish();
	}


    //Once a collision has been made on the player, the path defining the enemy path is built by 
    //reversing the path, which is stored in a nested list, indexing from top to bottom.
    //Backwards and sends the lists to the monkey.  Basically fast forwards the class to the 
    //final objective.
    private void packageAndShip(TreeNode<Vector3> theOne)
    {
        Enemy tempScript = Monkey.GetComponent<Enemy>();
        List<Vector3> tempList = new List<Vector3>();

        // The root has no Parent, so it is not added; the path starts at the first step away from
        // the root.
        while (theOne.Parent != null)
        {
            tempList.Add(theOne.Value);
            theOne = theOne.Parent;
        }
        // The nodes were collected from target back to root. Reversing puts them in walking order
        // for the Enemy, starting at chaseNode 0.
        tempList.Reverse();
        tempScript.chaseNode = 0;
        tempScript.seekPath = tempList;

    }

  

    //The main method - builds the current search tree depth, generates new ray lines around each node
    //Keeps track of the depth.  If no new nodes are recorded, the search has reached a dead end (i.e. all nodes
    //are in contact w/ walls) and this chain extinguishes, defaulting the enemy into a primary patrol pattern.
    private void radiateCurrentDepth(int currentDepth)
    {
        bool depthOK = false;
        
        //Go to each node, if it's at the right depth -> radiate it.
        root.Traverse(n =>
        {
            // The depth is recomputed from each node's parents, so the cost grows with tree size
            // and depth.
            if ( getDepth(n) == currentDepth )
            {
                radiateNode(n);
                depthOK = true;
            }
        });
        //If the depth can't be changed, Enemy gets bumped into default, light extinguishes.
        if (!depthOK)
        {
            Enemy tempScript = Monkey.GetComponent<Enemy>();
            tempScript.monkeypattern = Enemy.monkeyPattern.Random;
            Extinguish();
        }
        // The depth advances every call, even when the search has just ended.
        depth++;
        
    }

    //This function builds the search tree.  It take a node to step through, and then builds equidistant lines
    //around that node, and records the vector, then builds a new tree Value containing the vector and reestablishes
    //a new node connected to the original.  Once the tree reaches a node where player is found, it begins the
    //packageAndShip function to send the tree command path to the Enemy class.
    private void radiateNode(TreeNode<Vector3> theNode)
    {
        //Step through an number of equidistant rays
        for ( int i = 0; i < rayCount; i++)
        {
            bool newNode = true;

            //calc the angle, convert to radians
            float currentAngle = i * degreeDivide;
            float currentAngleInRadian = currentAngle * Mathf.Deg2Rad;

            //x and y components of ray, combined with rayLength
            float currentRayX = Mathf.Cos(currentAngleInRadian) * rayLength;
            // The ray's y component is applied to z, so the rays fan out on the horizontal XZ
            // plane at the node's height.
            float currentRayY = Mathf.Sin(currentAngleInRadian) * rayLength;

            //New Vector to test
            Vector3 candidateVector = new Vector3((theNode.Value.x + currentRayX), theNode.Value.y, (theNode.Value.z + currentRayY));

            //Go through every Vector node stored - ensure no existing copy.
            root.Traverse(n =>
            {
                // Unity's Vector3 == treats nearly equal points as equal, so rings that overlap a
                // spot already in the tree don't add it twice.
                if (n.Value == candidateVector) newNode = false;
            });
            
            //add the new Vector to the tree...if they can see each other.
            if (newNode)
            {
                // The child is added first so the vision tests can use it, then removed again if a
                // wall blocks it.
                theNode.AddChild(candidateVector);
                
                if(testVision(theNode, theNode.Children.Last())) {
                    if (testPlayerVision(theNode.Children.Last(), Player.transform.position)) {
                        packageAndShip(theNode.Children.Last());
                        playerFound = true;
                    }
                } else {     // or not, in which case, remove
                    theNode.RemoveChild(theNode.Children.Last());
                }
            }
        }  



    }




    //THis extra-crispy function tests if there's a block in between the ray from the node to a child node
    //if there is, it says OK and otherwise toggles a false.  Could be utilized later to sprawl from walls.
    private bool testVision(TreeNode<Vector3> start, TreeNode<Vector3> finish)
    {

        //angle between nodes
        float angleRadiate = Mathf.Atan2(finish.Value.z - start.Value.z, finish.Value.x - start.Value.x);

        //x and y for 'testPoint' generation
        Vector3 testPoint = new Vector3(Mathf.Cos(angleRadiate), 0, Mathf.Sin(angleRadiate));

        RaycastHit wallHit;

        // The ray length is capped at rayLength. Only hits tagged "Wall" block, and any other hit
        // counts as a clear line.
        if (Physics.Raycast(start, testPoint, out wallHit, rayLength)) {
            if (wallHit.collider.gameObject.tag == "Wall") {return false;}
                else {return true;}
        } else {return true;}
    }

    private bool testPlayerVision(TreeNode<Vector3> start, Vector3 playerPosition)
    {

        //angle between nodes
        float angleRadiate = Mathf.Atan2(playerPosition.z - start.Value.z, playerPosition.x - start.Value.x);

        //x and y for 'testPoint' generation
        Vector3 testPoint = new Vector3(Mathf.Cos(angleRadiate), 0, Mathf.Sin(angleRadiate));

        RaycastHit wallHit;

        // The ray has no length limit. It succeeds only if the first thing hit is tagged
        // "PTrigger", so a wall or any other object in front hides the player.
        if (Physics.Raycast(start, testPoint, out wallHit)) {
            if (wallHit.collider.gameObject.tag == "PTrigger") {return true;}
            else {return false;}
        } else {return false;}
    }

    //Linq helper function that returns the vectore node at a particular tree index
  
    private TreeNode<Vector3> getValueAtLocation(int[] indexPath)
    {
        int depth = indexPath.Count();                         //saves time and cpu cycles.
        TreeNode<Vector3> tempNode = root;                     //Sets the tempNode

        for ( int i = 0 ; i < depth ; i++)
        {
           tempNode = tempNode.Children.ElementAt(0);           //Steps down into the first child node.
        }
        return tempNode;
    }

    private int getDepth(TreeNode<Vector3> testNode)
    {
        // The root returns 0 and each of its children returns 1.
        int depth = 0;
        while (testNode.Parent != null)
        {
            depth++;
            testNode = testNode.Parent;
        }
        return depth;
    }


    public void Extinguish()
    {
        Destroy(gameObject);
    }

    //Dev fn for drawing the ray tree in the game scene visually.
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        int i = 0;

        root.Traverse(n =>
        {
            // The first node visited is skipped. Every later node draws a line to its Parent.
            if(i > 0)
            {
                Gizmos.DrawLine(n.Parent.Value, n.Value);
            }
            i++;
        });
    }
    
}
