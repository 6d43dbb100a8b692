using System.Collections.Generic;
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// Per-ad bookkeeping; the float fields hold times of the loading and closing steps.
	/// </summary>
	public class AdStatus
	{
		public eAdState CurrentState;
		public float LoadingStarted;
		public float LoadingFinished;
		public float CloseRequested;
	}

	public abstract class RRAdSystem : MonoBehaviour
	{
		protected bool m_skipLBBanner;
		protected Dictionary<ePlacementId, string> m_adPlacementIds;
		/// <summary>
		/// Arrays of five, meant to be indexed by ad type.
		/// </summary>
		protected bool[] m_activeState = new bool[5];
		protected bool[] m_pendingState = new bool[5];

		protected AdType m_requestedType = AdType.None;
		protected string m_name = string.Empty;
	}
}
