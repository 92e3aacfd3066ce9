using System.Collections.Generic;
using UnityEngine;

namespace config{
    public partial class Config : MonoBehaviour
    {
        public LoadPhase m_loadPhaseAll;
        public LoadPhase m_loadPhase1;
        public LoadPhase m_loadPhase2;
        public LoadPhase m_loadPhasePre;
        /// <summary>
        /// Public field, so Unity serializes it and the values come from the Inspector.
        /// </summary>
        public List<int>m_needExp;
    }
}
