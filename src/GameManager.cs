using UnityEngine;

namespace NotForObfus
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        public GameObject LevelCompletePanel;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Ends the level: the level-complete panel is shown.
        /// </summary>
        public void OnSuccessAfter()
        {
            Debug.Log("Level complete");
            LevelCompletePanel.SetActive(true);
        }
    }
}
