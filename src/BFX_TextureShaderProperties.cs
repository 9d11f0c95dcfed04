/// <summary>
/// Members spell shader texture property names, so ToString() yields strings like _MainTex.
/// </summary>
public enum BFX_TextureShaderProperties
{
    _MainTex,
    _DistortTex,
    _Mask,
    _Cutout,
    _CutoutTex,
    _Bump,
    _BumpTex,
    _EmissionTex
}
