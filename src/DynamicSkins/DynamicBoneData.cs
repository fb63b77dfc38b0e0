/*
 * DynamicBoneData holds the settings that DynamicSkinManager.AddDynamicBone copies onto each new
 * DynamicBone after a modification's prefab is instantiated. The fields are set once by the
 * constructor, which checks nothing. rootName and each exclusion name are only resolved at that
 * later point, to transforms inside the new instance, and a name with no match throws there.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RuneFoxMods.DynamicSkins
{
    /// <summary>
    /// The settings of the DynamicBone that a modification gets. Each value goes to the DynamicBone
    /// field of the same name.
    /// </summary>
    public class DynamicBoneData
    {
        /// <summary>
        /// rootName is looked up inside the instantiated prefab, including the prefab root itself.
        /// If several transforms have this name, the first in GetComponentsInChildren order is
        /// used.
        /// </summary>
        public readonly string rootName;
        public readonly float m_Damping;
        /// <summary>
        /// The constructor stores the curve references, not copies. Every DynamicBone made from
        /// this data shares the same AnimationCurve objects, so editing one curve changes all of
        /// them.
        /// </summary>
        public readonly AnimationCurve m_DampingDistrib;
        public readonly float m_DistanceToObject;
        public readonly AnimationCurve m_DistanceToObjectDistrib;
        public readonly float m_Elasticity;
        public readonly AnimationCurve m_ElasticityDistrib;
        public readonly float m_Friction;
        public readonly AnimationCurve m_FrictionDistrib;
        public readonly float m_Radius;
        public readonly AnimationCurve m_RadiusDistrib;
        public readonly float m_Stiffness;
        public readonly Vector3 m_Force;
        public readonly Vector3 m_Gravity;
        public readonly Vector3 m_Inert;
        public readonly List<DynamicBoneColliderData> colliders;
        /// <summary>Names of transforms under the root that the DynamicBone leaves alone.</summary>
        public readonly List<string> exclusions;
        /// <summary>
        /// freezeAxis is copied to m_FreezeAxis unchanged.
        /// </summary>
        public readonly DynamicBone.FreezeAxis freezeAxis;

        public DynamicBoneData(string rootName,
            float damping, AnimationCurve dampingDistrib,
            float distanceToObject, AnimationCurve distanceToObjectDistrib,
            float elasticity, AnimationCurve elasticityDistrib,
            float friction, AnimationCurve frictionDistrib,
            float radius, AnimationCurve radiusDistrib,
            float stiffness, Vector3 force, Vector3 gravity, Vector3 inert,
            List<DynamicBoneColliderData> colliders, List<string> exclusions, DynamicBone.FreezeAxis freezeAxis)
        {
            this.rootName = rootName;
            m_Damping = damping;
            m_DampingDistrib = dampingDistrib;
            m_DistanceToObject = distanceToObject;
            m_DistanceToObjectDistrib = distanceToObjectDistrib;
            m_Elasticity = elasticity;
            m_ElasticityDistrib = elasticityDistrib;
            m_Friction = friction;
            m_FrictionDistrib = frictionDistrib;
            m_Radius = radius;
            m_RadiusDistrib = radiusDistrib;
            m_Stiffness = stiffness;
            m_Force = force;
            m_Gravity = gravity;
            m_Inert = inert;
            this.colliders = colliders;
            this.exclusions = exclusions;
            this.freezeAxis = freezeAxis;
        }
    }

    /// <summary>
    /// A collider for a DynamicBone. The skins here pass none.
    /// </summary>
    public class DynamicBoneColliderData
    {
    }
}
