/*
 * Checks how applying skins adds and removes DynamicBone parts and rewrites the skinned renderers'
 * bone arrays, on the model shared through the Plug-in collection fixture. Part finds the one
 * DynamicBone of a given name anywhere under the model, inactive objects included. BoneIndex gives
 * where that part's transform sits in the HuntressMesh renderer's bones. The first test ends on
 * the default skin, which leaves the shared model with no parts, and the second works on a copy.
 */
using RoR2;
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Plug-in")]
public class DynamicSkinTests
{
    private readonly GameFixture game;

    public DynamicSkinTests(GameFixture game) => this.game = game;

    private DynamicBone Part(string name) => game.model.GetComponentsInChildren<DynamicBone>(true).Single(part => part.name == name);

    private int BoneIndex(string name) => Array.IndexOf(game.model.GetComponentsInChildren<SkinnedMeshRenderer>(true).Single(r => r.name == "HuntressMesh").bones, Part(name).transform);

    [Fact]
    public void Each_skin_attaches_its_parts_at_their_bone_indices_and_the_default_skin_takes_them_off()
    {
        SkinnedMeshRenderer[] renderers = game.model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        // Kept so the end of the test can check that the default skin restores this very array
        // object, not an equal one.
        Transform[] originalBones = renderers[0].bones;

        game.Skin("GGHSkinDef").Apply(game.model);
        Assert.Equal(11, game.model.GetComponentsInChildren<DynamicBone>(true).Length);
        Assert.Equal((39, 57, 70, 74), (BoneIndex("Candle"), BoneIndex("Ring"), BoneIndex("TailBase"), BoneIndex("DressBackL")));
        Assert.Equal("Tail", Part("TailBase").m_Root.name);
        Assert.All(renderers, renderer => Assert.Equal(80, renderer.bones.Length));

        // A second skin replaces the first one's parts rather than adding to them: 11 become 12,
        // not 23, and Ring moves from 57 to 58 behind the hat.
        game.Skin("GGHSkinDefHat").Apply(game.model);
        Assert.Equal(12, game.model.GetComponentsInChildren<DynamicBone>(true).Length);
        Assert.Equal((57, 58), (BoneIndex("hat"), BoneIndex("Ring")));
        Assert.Equal((0.4f, DynamicBone.FreezeAxis.Z), (Part("hat").m_Damping, Part("Ring").m_FreezeAxis));
        Assert.Equal("head", Part("hat").transform.parent.name);

        game.model.GetComponent<ModelSkinController>().skins[0].Apply(game.model);
        Assert.Empty(game.model.GetComponentsInChildren<DynamicBone>(true));
        Assert.All(renderers, renderer => Assert.Same(originalBones, renderer.bones));
    }

    [Fact]
    public void A_model_without_a_parent_bone_is_warned_about_and_still_gets_the_skin()
    {
        // The copy gets the name mdlHuntress(Clone), which the warning quotes, and renaming its
        // head bone leaves the shared model untouched.
        GameObject copy = UnityEngine.Object.Instantiate(game.model, null, false);
        copy.GetComponentsInChildren<Transform>(true).Single(bone => bone.name == "head").name = "neck";

        string log = GameFixture.Log(() => game.Skin("GGHSkinDef").Apply(copy));

        Assert.Contains("[Warning:Goat Guide Huntress] Failed to add dynamic parts of \"GGHSkinDef\" skin to \"mdlHuntress(Clone)\"", log);
        // The dynamic parts fail, but the skin's mesh swap still happens.
        Assert.Equal("DynBodySlip", copy.GetComponentsInChildren<SkinnedMeshRenderer>(true).Single(r => r.name == "HuntressMesh").sharedMesh.name);
    }
}
