/*
 * Seats a customer at a chosen table. On wake it spawns a waiting animal. CreateAWalking replaces
 * that animal with a walking body whose speed depends on the table name, unless a notification has
 * marked a customer as already present. A coroutine watches the walker each frame and, within 0.5
 * units of the target x, swaps it for a seated figure above the table's chairRight child.
 */
using UnityEngine;
using System.Collections;

public class restaurantCharactorCreator : MonoBehaviour
{
	public Rigidbody2D[] walkingToCreate;
	public GameObject[] animalToCreate;
	public GameObject[] animalSittingToCreate;
	GameObject sittingToCreate;
	GameObject currentAnimal;
    Rigidbody2D currentWalking;

    float endPosX;
	bool isExist;
	string tableName = "Left";
	// Use this for initialization
	void Awake()
	{
		CreateanAnimal();
		NotificationCenter.DefaultCenter().AddObserver(this, "CharactorCreator_RefreshIsExist");
	}

	void Start()
	{

	}

	void CharactorCreator_RefreshIsExist(Notification noti)
	{
		isExist = (bool)noti.data;
	}


	void CreateanAnimal()
	{
		currentAnimal = Instantiate(animalToCreate[GameDataPizza.CurrentCharactorIndex]);
		currentAnimal.GetComponent<Animator>().SetTrigger("WantaTable");
	}
    public void CreateAWalking(float _endPosX, string _tableName)
    {
		if(isExist){return;}
        endPosX = _endPosX;
		tableName = _tableName;
        StartCoroutine("Spawn");
    }

	public void CreateAnimalSitting()
	{

		Vector3 pos = GameObject.Find(tableName).transform.FindChild("chairRight").position;
		Vector3 newPos = new Vector3(pos.x, pos.y + 0.7f, pos.z);
		Instantiate(animalSittingToCreate[GameDataPizza.CurrentCharactorIndex], newPos, Quaternion.identity);
	}

	IEnumerator Spawn()
	{
		if (currentAnimal != null) {Destroy(currentAnimal);}
		currentWalking = Instantiate(walkingToCreate[GameDataPizza.CurrentCharactorIndex]);
		var scale = currentWalking.transform.localScale;
        // Negating the x scale mirrors the walker's sprite.
        scale.x *= -1;
        currentWalking.transform.localScale = scale;
		float speed = getSpeed(tableName);
        currentWalking.velocity = new Vector2(speed, 0);        
        
        // After Destroy, Unity reports the object as null on the next frame, which ends the loop.
        while (currentWalking != null)
        {
            if (Mathf.Abs(currentWalking.transform.position.x - endPosX) <= 0.5f)
            {
                Destroy(currentWalking.gameObject);
				CreateAnimalSitting();
            }
            yield return null;
        }
    }
	
	float getSpeed(string tableName)
	{
		// Matching is by lowercase substring, so TableMiddle gets speed 4. Names matching none of
		// the three fall back to 6.
		if(tableName.ToLower().Contains("left")){return 2f;}
		else if(tableName.ToLower().Contains("middle")){return 4f;}
		else if(tableName.ToLower().Contains("right")){return 6f;}
		else{return 6f;}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
