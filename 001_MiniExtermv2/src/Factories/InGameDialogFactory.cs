/*
 * Builds and shows a timed in-game dialog made of a text box, a talking portrait animation and
 * revealing text, all sharing one position component on a single entity. Each visual gets a
 * 200-unit fade-in at the start and a 200-unit fade-out ending at the given duration. A
 * TimerDelete with that same duration is attached, and the finished entity is added to the current
 * screen.
 */
using System.Collections.Generic;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Triggers;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Factories
{
    public class InGameDialogFactory
    {
        //param[0] = Animation type
        //param[1] = Text content
        //param[2] = duration
        public static void InGameDialogBox(IList<object> param)
        {
            // A missing or wrongly typed animation or duration makes the call return without
            // creating anything, since the as casts yield null instead of throwing.
            Animation? type = param[0] as Animation?;
            string text = param[1] as string;
            int? duration = param[2] as int?;

            if (!type.HasValue)
                return;
            if (!duration.HasValue)
                return;

            Entity dialog = new Entity();

            Texture2D tTextBox = ContentLoader.Load<Texture2D>("UI/Dialog/text_box");
            PositionInformationComponent PIC = new PositionInformationComponent();
            // With the box's bottom-centre anchoring at a scale of 1, a Y of Height + 75 puts its
            // top edge 75 pixels from the top of the screen, centred at X 960.
            PIC.Position = new Vector3(960, tTextBox.Height + 75, 0);
            dialog.AddComponent(PIC);

            GxStaticImage itTextBox = new GxStaticImage(PIC, tTextBox, new Vector2(tTextBox.Width, tTextBox.Height), tTextBox.Bounds, GRAPHICS_LAYER.OVERLAY3);
            itTextBox.Alpha = 0;
            dialog.AddComponent(itTextBox);

            GxLinearFadeIn fadeInTextBox = new GxLinearFadeIn(itTextBox, 0, 200);
            fadeInTextBox.IsPositionIndependant = true;
            dialog.AddComponent(fadeInTextBox);

            // The fade-out starts 200 before the end so that it finishes exactly at duration; for
            // example, a duration of 3000 fades out from 2800 to 3000.
            GxLinearFadeOut fadeoutTextBox = new GxLinearFadeOut(itTextBox, duration.Value - 200, 200);
            fadeoutTextBox.IsPositionIndependant = true;
            dialog.AddComponent(fadeoutTextBox);

            //Animation
            AnAnimation2 itAnimation = GetAnimation(type.Value, PIC);
            // Shifts the portrait from the box centre to its left edge: an 800-wide box and a
            // 100-wide frame give -400 + 50 - 2 = -352 on X.
            itAnimation.Offset = new Vector2(-tTextBox.Width / 2 + itAnimation.Size.X / 2 - 2, -5);
            dialog.AddComponent(itAnimation);

            GxLinearFadeIn fadeInAnimation = new GxLinearFadeIn(itAnimation, 0, 200);
            fadeInAnimation.IsPositionIndependant = true;
            dialog.AddComponent(fadeInAnimation);

            GxLinearFadeOut fadeoutAnimation = new GxLinearFadeOut(itAnimation, duration.Value - 200, 200);
            fadeoutAnimation.IsPositionIndependant = true;
            dialog.AddComponent(fadeoutAnimation);

            // Starts with no text; the dialog text is passed only to AiTextReveal below, together
            // with this component.
            GxText gTextBox = new GxText(PIC, GRAPHICS_LAYER.OVERLAY4, "", new Rectangle(70, -5, 600, 150), Color.White, false, true, false, false);
            gTextBox.Font = GraphicsEngine.FontDefaultSmaller;
            dialog.AddComponent(gTextBox);

            AiTextReveal aiTextBox = new AiTextReveal(gTextBox, text, 50, 250, "TextScroll");
            aiTextBox.IsPositionIndependant = true;
            dialog.AddComponent(aiTextBox);

            GxLinearFadeIn fadeInText = new GxLinearFadeIn(gTextBox, 0, 200);
            fadeInText.IsPositionIndependant = true;
            dialog.AddComponent(fadeInText);

            GxLinearFadeOut fadeOutText = new GxLinearFadeOut(gTextBox, duration.Value - 200, 200);
            fadeOutText.IsPositionIndependant = true;
            dialog.AddComponent(fadeOutText);

            TimerDelete delete = new TimerDelete(dialog, duration.Value);
            delete.IsPositionIndependant = true;
            dialog.AddComponent(delete);

            ScreenManager.currentScreen.AddEntity(dialog);
        }

        /// <summary>
        /// Picks a portrait sheet and frame rate for the animation type; every listed case uses two
        /// frames, and values outside the switch keep the defaults of 2 frames at a rate of 200.
        /// </summary>
        private static AnAnimation2 GetAnimation(Animation type, PositionInformationComponent posInfo)
        {
            Texture2D texture = null;
            int frameCount = 2;
            int rate = 200;
            switch (type)
            {
                case Animation.KingGooTaunt:
                    texture = ContentLoader.Load<Texture2D>("UI/Dialog/goo_taunt_talk_portrait_anim");
                    frameCount = 2;
                    rate = 50;
                    break;
                case Animation.KingGooAngry:
                    texture = ContentLoader.Load<Texture2D>("UI/Dialog/goo_angry_talk_portrait_anim");
                    frameCount = 2;
                    rate = 250;
                    break;
                case Animation.KingGooNervous:
                    texture = ContentLoader.Load<Texture2D>("UI/Dialog/goo_nervous_talk_portrait_anim");
                    frameCount = 2;
                    rate = 500;
                    break;
                default:
                    break;
            }

            AnAnimation2 an = new AnAnimation2(posInfo, texture, true, GRAPHICS_LAYER.OVERLAY4);
            an.Frames = AnAnimation2.CreateFrames(frameCount, rate, texture);
            // Size comes from the first frame, so the portrait offset computed in InGameDialogBox
            // uses one frame's width.
            an.Size = an.Frames[0].Size;

            return an;
        }

        public enum Animation
        {
            KingGooAngry, KingGooNervous, KingGooTaunt
        }
    }
}
