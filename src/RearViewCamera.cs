using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps switching the camera on and off so that it renders only in short bursts: on for delayOn,
/// then off for delayOff.
/// </summary>
public class RearViewCamera : MonoBehaviour
{
	
		[SerializeField]
		float delayOff = 0.04f; //задержка ожидания перед включением, что бы не успели включиться лишние вычисления
		float delayOn = 0.001f;
        
		Coroutine coroutine;
		new Camera camera;

		/// <summary>
		/// At quality level 0 the camera is turned on just once; after that the loop keeps it off.
		/// </summary>
		bool firstFrame;

		void Start ()
		{
				camera = GetComponent<Camera> ();
		}

		void OnEnable ()
		{
				// Keeps a second loop from starting when OnEnable runs again.
				if (coroutine == null) {
						coroutine = StartCoroutine (CameraOnOff ());
				}
		}

		void OnDisable ()
		{
				StopCoroutine (coroutine);
				coroutine = null;
		}
		IEnumerator CameraOnOff ()
		{
				while (true) {
			
						if (camera == null) {
								yield return new WaitForSeconds (delayOff);
						}
			
						if (!camera.enabled) {

								//выключение и включение камеры, что бы не было множества вычислений, когда она отключена
				
								#region ОЧЕНЬ ВАЖНО
								/* На первом кадре камера включается, но это 100% лаг (хоть и короткий). В сцене заднего вида
			    * происходит вычисление куда смотреть, что нужно рендерить. Несмотря на то, что отображается черный фон
			    * этот процесс не останавливается. Если включать при малых фпс или уменьшить время на первом кадре dt происходит французкая корзина
			    * Мы избежим огромного значения dt с помощью вот такого времени на 1 кадр*/
				
				
								/* Почему 0.001?
			    * Таймер в Unity zero frames step between 14 and 16 ms. 
			    * Минимальное значение 14, или я ошибаюсь и вычислений будет больше. Важно что эти вычисления не растягиваются по фпс.
			    * То есть при смене к более лёгкому качеству время включения камеры уменьшается вместе с другим количеством вычислений*/
								#endregion
				
								if (QualitySettings.GetQualityLevel () != 0) {
					
										camera.enabled = true;

								} else if (QualitySettings.GetQualityLevel () == 0 && !firstFrame) {
					
										camera.enabled = true;

										firstFrame = true;
								}
								// WaitForSeconds never resumes before the next frame, so 0.001
								// keeps the camera on for about one frame.
								yield return new WaitForSeconds (delayOn);
						} else {
								camera.enabled = false;
								yield return new WaitForSeconds (delayOff);
						}
				}
		}
}
