/*
 * Removes its game object when the "TipsBoardBeef_Destroy" notification is posted.
 */
using UnityEngine;

public class TipsBoardBeef : MonoBehaviour {

  
            private void Awake()
            {
                NotificationCenter.DefaultCenter().AddObserver(this, "TipsBoardBeef_Destroy");
            }

            void TipsBoardBeef_Destroy()
            {
                Destroy(this.gameObject);
            }

            void Update()
            {
            }
}
