using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// A walker of the home street. WalkIntoShop walks it along x to the shop, then loads the shop's
/// loading scene, if one is named.
/// </summary>
public class walkingCharactor : MonoBehaviour {

	public float speed = 4f;

	public void WalkIntoShop (float x, string loadingScene) {
		StartCoroutine(Walk(x, loadingScene));
	}

	IEnumerator Walk (float x, string loadingScene) {
		Vector3 destPos = new Vector3(x, gameObject.transform.position.y, gameObject.transform.position.z);
		while (gameObject.transform.position != destPos) {
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, destPos, speed * Time.deltaTime);
			yield return null;
		}
		if (!string.IsNullOrEmpty(loadingScene)) {
			SceneManager.LoadScene(loadingScene);
		}
	}
}
