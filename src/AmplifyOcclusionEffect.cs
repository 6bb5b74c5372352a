/*
 * Exposes the occlusion base class as an editor-menu component that runs in edit mode.
 */
using UnityEngine;
using UnityEngine.Rendering;

[ExecuteInEditMode, AddComponentMenu( "Image Effects/Amplify Occlusion" ) ]
public class AmplifyOcclusionEffect : AmplifyOcclusionBase
{ }
