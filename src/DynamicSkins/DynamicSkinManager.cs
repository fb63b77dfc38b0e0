/*
 * DynamicSkinManager adds physics-driven parts to a model whenever a registered skin is applied to
 * it, and removes them again on the next apply to that model. A skin is registered in two steps:
 * AddSkinDef adds the SkinDef, and AddModification adds its parts by name token and bone index.
 * SkinDefApply receives the hooked method's orig and runs it first. It then removes whatever this
 * manager attached to the model earlier. Only for a registered SkinDef whose token has parts does
 * it then do three things for each part: instantiate the prefab under its parent bone, insert the
 * prefab's transforms into the bone lists of the skin's replaced skinned renderers, and add a
 * DynamicBone. The appliedByModel dictionary carries the record of each apply to the next one.
 */
using RoR2;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RuneFoxMods.DynamicSkins
{
    /// <summary>
    /// Attaches each skin's modifications to a model when the skin is applied to it, and takes them
    /// off again when another skin is applied.
    /// </summary>
    public class DynamicSkinManager
    {
        #region Components

        /// <summary>
        /// This is null until the plugin's BeforeStart sets it.
        /// </summary>
        public BepInEx.Logging.ManualLogSource InstanceLogger;

        /// <summary>
        /// The modifications of each skin name token, ordered by bone index, so that each part's
        /// bones land at its index when they are inserted in that order.
        /// </summary>
        private readonly Dictionary<string, SortedList<int, Modification>> modificationsBySkin = new Dictionary<string, SortedList<int, Modification>>();
        /// <summary>
        /// A SkinDef that is not in this list still has earlier parts removed when it is applied.
        /// It never gets parts added, even if its token has modifications.
        /// </summary>
        private readonly List<SkinDef> skinDefs = new List<SkinDef>();
        /// <summary>
        /// This holds one entry per model object. The entry is replaced on every apply to that
        /// model and removed when its parts are taken off.
        /// </summary>
        private readonly Dictionary<GameObject, AppliedModifications> appliedByModel = new Dictionary<GameObject, AppliedModifications>();

        /// <summary>
        /// What was attached to one model: the instances, and each changed renderer's bone list as it
        /// was before.
        /// </summary>
        private class AppliedModifications
        {
            public readonly List<GameObject> instances = new List<GameObject>();
            public readonly Dictionary<SkinnedMeshRenderer, Transform[]> originalBones = new Dictionary<SkinnedMeshRenderer, Transform[]>();
        }

        #endregion Components

        #region Registration Methods

        public void AddModification(string skinNameToken, int boneIndex, Modification modification)
        {
            if (!modificationsBySkin.TryGetValue(skinNameToken, out SortedList<int, Modification> modifications))
            {
                modificationsBySkin[skinNameToken] = modifications = new SortedList<int, Modification>();
            }
            // SortedList.Add throws ArgumentException when a bone index is already used for the
            // same token, so each skin's indices must be unique. The list for a token is created
            // on its first modification.
            modifications.Add(boneIndex, modification);
        }

        public void AddSkinDef(SkinDef skinDef) => skinDefs.Add(skinDef);

        #endregion Registration Methods

        #region Hook Methods

        /// <summary>
        /// The hook on SkinDef.Apply. The game's own apply runs first and is not undone by a failure
        /// here, which is logged.
        /// </summary>
        public void SkinDefApply(Action<SkinDef, GameObject> orig, SkinDef self, GameObject modelObject)
        {
            // orig runs outside the try block. An exception from the game's apply therefore
            // propagates and none of the removal or adding below happens.
            orig(self, modelObject);

            try
            {
                // Removal comes before the registration check. Switching to any skin, including
                // one this manager knows nothing about, strips the parts of the previous skin.
                RemoveModifications(modelObject);

                if (skinDefs.Contains(self) && modificationsBySkin.TryGetValue(self.nameToken, out SortedList<int, Modification> modifications))
                {
                    ApplyModifications(self, modelObject, modifications);
                }
            }
            catch (Exception ex)
            {
                InstanceLogger.LogWarning($"Failed to add dynamic parts of \"{self.name}\" skin to \"{modelObject.name}\"");
                InstanceLogger.LogError(ex);
            }
        }

        #endregion Hook Methods

        #region Modification Methods

        private void ApplyModifications(SkinDef skinDef, GameObject modelObject, SortedList<int, Modification> modifications)
        {
            AppliedModifications applied = new AppliedModifications();
            // The record is stored before anything is instantiated. If a later modification
            // throws, the instances and bone changes made so far are still recorded, and the next
            // apply removes them.
            appliedByModel[modelObject] = applied;

            // The renderers whose meshes the skin replaces are skinned to the parts' bones.
            HashSet<string> rendererNames = new HashSet<string>(skinDef.meshReplacements.Select(replacement => replacement.renderer.name));
            // Renderers are matched by name across the whole model, inactive ones included. Every
            // renderer that shares a replaced renderer's name gets the new bones. In the example
            // these are the body and bow renderers, 10 and 1.
            SkinnedMeshRenderer[] renderers = modelObject.GetComponentsInChildren<SkinnedMeshRenderer>(true).Where(renderer => rendererNames.Contains(renderer.name)).ToArray();

            foreach (KeyValuePair<int, Modification> pair in modifications)
            {
                Modification modification = pair.Value;
                // The parent bone is searched for across the whole model. If it is missing, an
                // exception naming the prefab is thrown, which SkinDefApply logs.
                Transform parent = FindTransform(modelObject.transform, modification.parentName, modification.prefabName);
                GameObject instance = UnityEngine.Object.Instantiate(modification.prefab, parent, false);
                // Unity appends "(Clone)" to an instantiated object's name. Setting the name back
                // keeps the part named exactly like its prefab.
                instance.name = modification.prefab.name;
                applied.instances.Add(instance);

                if (modification.affectsBaseModel)
                {
                    // The array starts with the instance root, followed by its descendants,
                    // including inactive ones.
                    Transform[] newBones = instance.GetComponentsInChildren<Transform>(true);
                    foreach (SkinnedMeshRenderer renderer in renderers)
                    {
                        if (!applied.originalBones.ContainsKey(renderer))
                        {
                            // The bone list is saved only the first time a renderer is changed.
                            // After several modifications, removal restores the list from before
                            // any of them.
                            applied.originalBones[renderer] = renderer.bones;
                        }
                        List<Transform> bones = new List<Transform>(renderer.bones);
                        // For example, with 40 bones, key 5 and a prefab made of a root and two
                        // children, the list grows to 43. The root lands at index 5 and the old
                        // bone 5 moves to index 8. Keys are taken in ascending order, so a later,
                        // larger key never moves an earlier part's root off its own key. A key
                        // larger than the current count throws ArgumentOutOfRangeException.
                        bones.InsertRange(pair.Key, newBones);
                        renderer.bones = bones.ToArray();
                    }
                }

                // A modification with no dynamicBoneData is attached and skinned, but gets no
                // physics.
                if (modification.dynamicBoneData != null)
                {
                    AddDynamicBone(instance, modification.dynamicBoneData, modification.prefabName);
                }
            }
        }

        private void RemoveModifications(GameObject modelObject)
        {
            if (!appliedByModel.TryGetValue(modelObject, out AppliedModifications applied))
            {
                return;
            }
            // The entry is dropped before cleanup. If destroying or restoring throws, the next
            // apply does not try the same cleanup again.
            appliedByModel.Remove(modelObject);

            foreach (GameObject instance in applied.instances)
            {
                // Unity's Object.Destroy takes effect at the end of the frame, so until then the
                // instances can still be found in the hierarchy.
                UnityEngine.Object.Destroy(instance);
            }
            foreach (KeyValuePair<SkinnedMeshRenderer, Transform[]> pair in applied.originalBones)
            {
                // Assigning the saved arrays drops every bone that was inserted. Each renderer
                // gets back the list it had before this model's last apply.
                pair.Key.bones = pair.Value;
            }
        }

        private static void AddDynamicBone(GameObject instance, DynamicBoneData data, string prefabName)
        {
            DynamicBone dynamicBone = instance.AddComponent<DynamicBone>();
            dynamicBone.m_Root = FindTransform(instance.transform, data.rootName, prefabName);
            dynamicBone.m_Damping = data.m_Damping;
            dynamicBone.m_DampingDistrib = data.m_DampingDistrib;
            dynamicBone.m_DistanceToObject = data.m_DistanceToObject;
            dynamicBone.m_DistanceToObjectDistrib = data.m_DistanceToObjectDistrib;
            dynamicBone.m_Elasticity = data.m_Elasticity;
            dynamicBone.m_ElasticityDistrib = data.m_ElasticityDistrib;
            dynamicBone.m_Friction = data.m_Friction;
            dynamicBone.m_FrictionDistrib = data.m_FrictionDistrib;
            dynamicBone.m_Radius = data.m_Radius;
            dynamicBone.m_RadiusDistrib = data.m_RadiusDistrib;
            dynamicBone.m_Stiffness = data.m_Stiffness;
            dynamicBone.m_Force = data.m_Force;
            dynamicBone.m_Gravity = data.m_Gravity;
            dynamicBone.m_Inert = data.m_Inert;
            // The component is added before the exclusions are looked up. A missing exclusion name
            // throws and leaves a DynamicBone on the instance with its settings only partly
            // copied.
            dynamicBone.m_Exclusions = data.exclusions.Select(exclusion => FindTransform(dynamicBone.m_Root, exclusion, prefabName)).ToList();
            dynamicBone.m_FreezeAxis = data.freezeAxis;
        }

        /// <summary>
        /// Finds the transform of that name anywhere under root, root included.
        /// </summary>
        private static Transform FindTransform(Transform root, string name, string prefabName)
        {
            // If several transforms share the name, the first in GetComponentsInChildren order
            // wins, and inactive transforms count. Unity's bool conversion makes !found true for
            // null.
            Transform found = root.gameObject.GetComponentsInChildren<Transform>(true).FirstOrDefault(transform => transform.name == name);
            if (!found)
            {
                throw new Exception($"\"{root.name}\" has no transform named \"{name}\" for \"{prefabName}\"");
            }
            return found;
        }

        #endregion Modification Methods
    }
}
