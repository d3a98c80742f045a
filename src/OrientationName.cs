/*
 * MonoBehaviour that only holds a public Setup field named Sequence.
 */
using UnityEngine;

public class OrientationName : MonoBehaviour {

		// Состояние Сиквенса 
		public Setup Sequence;

}
