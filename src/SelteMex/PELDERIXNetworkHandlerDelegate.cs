/*
 * Base component that receives a network call's outcome, either an error message or the returned
 * data.
 */
using UnityEngine;

namespace SelteMex
{
		public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour
		{			
				public abstract void NetworkCallFailure(string errorMsg);			
				public abstract void NetworkCallSuccess (string data);
		}
}
