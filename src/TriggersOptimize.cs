using UnityEngine;
using System.Collections;
using EVP;

/// <summary>
/// Shows or hides each direct child by its distance to the object tagged "Player". It rechecks on a
/// timer and switches at most countObjectsForIteration children per pass, to spread the cost of
/// SetActive.
/// </summary>
public class TriggersOptimize : MonoBehaviour
{
		[SerializeField] private bool bigObject;
		[SerializeField] private bool roads;
		[SerializeField] private bool veryBigObject;
		[Space]
		[SerializeField] private float updateTime = 0.05f;
		[SerializeField] private int countObjectsForIteration = 5;

		private Transform[] childObjects;

		private GameObject player;

		private Vector3 lastPlayerPos;
		private bool scanPending;
		private float optDistance;

		private Coroutine coroutineUpdate;

		private void OnEnable ()
		{
				//данный скрипт отвечает за оптимизацию отдельных объектов

				player = GameObject.FindWithTag ("Player");

				int childCount = transform.childCount;

				childObjects = new Transform[childCount];
		
				// Radius in world units: 320 for bigObject or roads, 500 for veryBigObject and 200
				// otherwise. When several flags are set, the first one checked wins.
				if (bigObject) {
						optDistance = 320f;
				} else if (roads) {
						optDistance = 320f;
				} else if (veryBigObject) {
						optDistance = 500f;
				} else {
						optDistance = 200f;
				}
		
				// Until a player exists, distances are measured from the world origin.
				Vector3 playerPos = new Vector3 (0, 0, 0);

				if (player != null) {
						playerPos = player.transform.position;
				}

				for (int i = 0; i < childCount; i++) {
			
			
						childObjects [i] = transform.GetChild (i);

						childObjects [i].gameObject.SetActive ((childObjects [i].position - playerPos).magnitude <= optDistance);
				}   

				// Stops any loop left from an earlier enable, so only one loop runs.
				if (coroutineUpdate != null) {
						StopCoroutine (coroutineUpdate);
				}

				coroutineUpdate = StartCoroutine (CoroutineUpdate ());

		}
	

		private void OnDisable ()
		{
				if (coroutineUpdate != null) {
						StopCoroutine (coroutineUpdate);
				}
		}

		private IEnumerator CoroutineUpdate ()
		{
				//данный скрипт отвечает за выключение или включение объектов, вложенных в данный объект. Выключение и включение
				//идёт рассчётом дистанции от каждого объекта. То есть даже если объекты находятся в одном окружении, то какие-то будут выключены, а какие-то нет

				while (true) {
						//значение player == null проиходит только в начале, когда нет игрока
						if (player == null) {
								player = GameObject.FindWithTag ("Player");
								//если игрок есть, то мгновенно устанавливается видимость объектов согласно местоположению
								if (player != null) {
										InitialVisibilitySetting ();
								}
								yield return new WaitForSeconds (updateTime);//объекты не выключаются, пока игрок не найден, пока идёт проверка, ибо объектов много
						} else {
			
								Vector3 playerPos = player.transform.position;
								// The scan runs only after the player has moved at least 3 units
								// since the last scan, or while an earlier pass was cut short.
								if (!scanPending && (lastPlayerPos - playerPos).magnitude < 3f) {
										//выполняет проверку только при значительной смене нахождения игрока
										yield return new WaitForSeconds (updateTime);
								} else {
										// Recorded before the scan; a pass cut short by the
										// toggle limit is resumed on the next tick.
										lastPlayerPos = playerPos;
										scanPending = false;

										int iteration = 0;
										foreach (Transform childObject in childObjects) {
					
												if (childObject.gameObject.activeSelf && (childObject.position - playerPos).magnitude <= optDistance) {
														//если объект активен и объект внутри радиуса, то нет смысла его отключать
												} else if (!childObject.gameObject.activeSelf && (childObject.position - playerPos).magnitude > optDistance) {
														//если объект предварительно не активен и объект за пределами радиуса, то нет смысла его подключать
												} else {
														//если одно из этих двух условий не сработало, значит объект будет отключён или будет включён
														childObject.gameObject.SetActive (!childObject.gameObject.activeSelf);
							
							
														// With 5 per pass and 0.05 s waits, at most about
														// 100 children change state per second. A limit of 0
														// or less never matches, so every child is switched
														// in one pass.
														if ((iteration += 1) == countObjectsForIteration) {
																//каждый проход включается или выключается N объектов, это необходимо для распределения нагрузки от установок объектов
																scanPending = true;
																break;
														}
												}
										}
										yield return new WaitForSeconds (updateTime);
								}
						}
				}            
		}

		/// <summary>
		/// Switches every child at once, with no limit, the first time the player is found.
		/// </summary>
		private void InitialVisibilitySetting ()
		{
				//выполняется только в начале, что бы все объекты, вне зоны, не совершали подключения/отключения

				Vector3 playerPos = player.transform.position;
				foreach (Transform childObject in childObjects) {

						childObject.gameObject.SetActive ((childObject.position - playerPos).magnitude <= optDistance);

				}

		}
}
