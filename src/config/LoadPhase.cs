using System.Collections.Generic;

namespace config
{
    /// <summary>
    /// Resources loaded and released together for one load phase. A soundMemory above 0 makes
    /// ResourceManager check the sound registrations before loading the sounds.
    /// </summary>
    [System.Serializable]
    public class LoadPhase
    {
        public List<string> textures = new List<string>();
        public List<string> sounds = new List<string>();
        public int soundMemory;
    }
}
