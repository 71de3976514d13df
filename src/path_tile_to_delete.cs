using UnityEngine;

public class path_tile_to_delete : MonoBehaviour {

    public GameObject car;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Trails 50 units behind the car on y, so road tiles are removed only after the car has
        // passed them.
        Vector3 tempVector = new Vector3(transform.position.x, car.transform.position.y - 50,transform.position.z);
        transform.position = tempVector;	
	}

    void OnTriggerStay(Collider other)
    {
        if(other.collider.tag == "Path")
        {
            Destroy(other.gameObject);
        }
    }
}
