using UnityEngine;

namespace RuneFoxMods.DynamicSkins
{
    /// <summary>
    /// One physics-driven part of a skin: a prefab from the bundle, attached under the model's bone
    /// named parentName. The manager keys it by its skin name token and bone index, which it is
    /// handed again in AddModification.
    /// </summary>
    public class Modification
    {
        public readonly string prefabName;
        public readonly string parentName;
        public readonly bool affectsBaseModel;
        public readonly GameObject prefab;
        public DynamicBoneData dynamicBoneData;

        public Modification(string prefabName, string parentName, string bodyName, string skinNameToken, int boneIndex, bool affectsBaseModel, AssetBundle assetBundle)
        {
            this.prefabName = prefabName;
            this.parentName = parentName;
            this.affectsBaseModel = affectsBaseModel;
            prefab = assetBundle.LoadAsset<GameObject>(prefabName);
        }
    }
}
