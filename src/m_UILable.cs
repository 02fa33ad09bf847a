/*
 * NGUI label whose fill can draw an outline as rings of shadow copies, plus a separate shadow
 * helper.
 */
using UnityEngine;

public class m_UILable : UILabel {

    #region override

    bool isValid
    {
        get { return bitmapFont != null || trueTypeFont != null; }
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        if (!isValid) return;

        // Start of this label's vertices in the shared buffers; the shadow passes and onPostFill
        // use it as the start of their window.
        int indexOffset = verts.size;
        Color c = color;
        c.a = finalAlpha;

        if (bitmapFont != null && bitmapFont.premultipliedAlphaShader)
            c = NGUITools.ApplyPMA(c);

        string txt = processedText;

        int start = verts.size;
        UpdateNGUIText();
        NGUIText.tint = c;
        NGUIText.Print(txt, verts, uvs, cols);
        // Leaves NGUIText holding no font once this print is done.
        NGUIText.bitmapFont = null;
        NGUIText.dynamicFont = null;

        Vector2 pivotOffset = ApplyOffset(verts, start);
        if (bitmapFont != null && bitmapFont.packedFontShader)
        {
            // With a packed font shader, no effect is drawn and onPostFill is not called.
            return;
        }
        if (effectStyle != Effect.None)
        {
            int end = verts.size;
            // The offset from ApplyOffset is replaced by the effect distance, and only x sets the
            // outline radius.
            pivotOffset.x = effectDistance.x;
            pivotOffset.y = effectDistance.y;
            if (effectStyle != Effect.Outline && effectStyle != Effect.Outline8)
            {
                ApplyShadow(verts, uvs, cols, indexOffset, end, pivotOffset.x, -pivotOffset.y);
            }
            else
            {
                // The outline is drawn as rings. The radius i steps by 1 from 0 while below p, the
                // angle step is pf = 1.4142 / p radians, and each ring takes per = floor(2π / pf)
                // samples. For p = 2, pf ≈ 0.707 and per = floor(8.89) = 8, so two rings (radius 0
                // and 1) give 16 passes. A distance of 0 or less runs none.
                float pn = 1.4142f;
                float ps = 1f;
                float p = pivotOffset.x;
                float pf = pn / p;
                for (var i = 0f; i < p; i += ps)
                {
                    var per = (int)System.Math.Floor(2 * System.Math.PI / pf);

                    for (var j = 0f; j < per; j += 1)
                    {
                        var x = pf * j;
                        float x1 = i * (float)System.Math.Cos(x);
                        float y1 = i * (float)System.Math.Sin(x);
                        ApplyShadow(verts, uvs, cols, indexOffset, end, x1, y1);
                        // Each pass moves the window to the vertices appended by the previous
                        // pass, so the next shadow works on the newest copy of the text.
                        indexOffset = end;
                        end = verts.size;
                    }
                }
            }
        }

        // Called with the start of the last window.
        if (onPostFill != null)
            onPostFill(this, indexOffset, verts, uvs, cols);
    }
    #endregion


    //添加shadow 方式
    public void mApplyShadow(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols, int start, int end, float x, float y)
    {
        Color c = effectColor;
        // The shadow color is effectColor with its alpha scaled by the label's final alpha,
        // converted to linear space. Vertices with alpha below 1 instead get their own alpha
        // multiplied in.
        c.a *= finalAlpha;
        if (bitmapFont != null && bitmapFont.premultipliedAlphaShader) c = NGUITools.ApplyPMA(c);
        Color gc = NGUITools.GammaToLinearSpace(c);

        for (int i = start; i < end; ++i)
        {
            // Stops early if the range runs past the list.
            if (verts.size <= i) break;

            Vector3 v = verts.buffer[i];
            v.x += x;
            v.y += y;

            Color uc = cols.buffer[i];
            Color fc;

            if (uc.a == 1f)
            {
                fc = gc;
            }
            else
            {
                fc = c;
                fc.a = uc.a * c.a;
                fc = NGUITools.GammaToLinearSpace(fc);
            }

            // When the vertex is found, its original vertex, uv and color are appended at the end,
            // and slot i becomes the shifted, shadow-colored copy. The shadow therefore comes
            // before the text copy in the buffers.
            if (mEquals(verts, verts.buffer[i]))
            {
                verts.Add(verts.buffer[i]);
                uvs.Add(uvs.buffer[i]);
                cols.Add(cols.buffer[i]);

                verts.buffer[i] = v;
                cols.buffer[i] = fc;
            }
        }
    }

    private bool mEquals(BetterList<Vector3> list, Vector3 item)
    {
        bool b = false;
        // A linear scan using Vector3.Equals, which compares components exactly.
        for (var i = 0; i < list.size; i++)
        {
            if (list.buffer[i].Equals(item))
            {
                b = true;
                break;
            }
        }
        return b;
    }
}
