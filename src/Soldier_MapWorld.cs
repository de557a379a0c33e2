using UnityEngine;

/// <summary>
/// Walking figure on the world map. Its position is remembered across scene loads through the
/// static originPoint.
/// </summary>
public class Soldier_MapWorld : MonoBehaviour {

    public static Vector3? originPoint;
    public string status;
    public float speed;
    public string faceDirection;
    private Rigidbody2D rb;

    public bool isChose;  //Check if soldier is touched on the island. 
    public string mapName;  //The island that soldier is standing on.

    public Transform destination; //The island that soldier want to go.
	// Use this for initialization
	void Start () {
        // The first instance stores its own position. Later instances start at the stored
        // position.
        if(originPoint != null)
        {
            transform.position = originPoint.Value;
        }
        else
        {
            originPoint = transform.position;
        }

        faceDirection = "Left";
		status = "Stand";
        isChose = false;	

        rb = GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update () {
        ////Walking on the path.
        if (status == "Walk")
        {
            //Walking to the destination.
            float distance = Vector2.Distance(transform.position, destination.position);
            if (distance <= 0.05f)
            {
                rb.velocity = new Vector2(0f, 0f);
                status = "Stand";

                //Change originPoint when walk to the destination.
                originPoint = destination.position;

                if(isChose == true)
                {
                    // The map changes only if the island was chosen, not on a plain walk.
                    MapManager.ChangeMap(mapName);
                }
            }
            else
            {
                Vector2 temp = (Vector2)destination.position - (Vector2)transform.position;
                rb.velocity = temp.normalized * speed * Time.fixedDeltaTime;
            }

            //Check facing direction which is the same as destination.
            if(transform.position.x <= destination.position.x && faceDirection == "Left")
            {
                faceDirection = "Right";
                FlipFunction();
            }
            else
            {
                if (transform.position.x >= destination.position.x && faceDirection == "Right")
                {
                    faceDirection = "Left";
                    FlipFunction();
                }
            }

        } //End status.

    }


    private void FlipFunction()
    {
        //All coordinate x is reverse.
        transform.localScale = new Vector3(transform.localScale.x * -1,
            transform.localScale.y, transform.localScale.z);
    }
}
