using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screens;
using MiniExterm_v2.Subsystems.Sound;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace MiniExterm_v2.Entities
{
    public static partial class ScreenFactory
    {
        /**
         * Generates a locked/unlocked zone display box 
         * Params - Strings : Unlocked and locked images
         *        - Position Info Component
         *        - Offset
         *        - ZoneInfo
         *        - Fade start and time
         */
        private static Entity StageBox(string unlockedImage, string lockedImage, PositionInformationComponent posInfo, Vector2 offset, ZoneInfo zone, double fadeStart, double fadeTime)
        {
            Entity stageBox = new Entity();

            if (zone.Status == ZoneStatus.UNLOCKED)
            {
                Texture2D image = ContentLoader.Load<Texture2D>(unlockedImage + "_grey");
                InButtonPressFunction ibpf = new InButtonPressFunction(posInfo, new Vector2(image.Width, image.Height), offset, StageBoxZoneSelectFunction, new List<object>() { zone }, "ButtonPressForward");
                stageBox.AddComponent(ibpf);

                GxStaticImage gxHidden = new GxStaticImage(posInfo, image, new Vector2(image.Width, image.Height), image.Bounds, GRAPHICS_LAYER.FRONT1, false, offset);
                gxHidden.Alpha = 0.0f;
                stageBox.AddComponent(gxHidden);

                HideOnCursorOver hocoHidden = new HideOnCursorOver(gxHidden, posInfo, new Vector2(image.Width, image.Height));
                hocoHidden.Offset = offset;
                hocoHidden.FadeDelay = (int)fadeStart;
                hocoHidden.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(hocoHidden);

                Texture2D IbxTex = ContentLoader.Load<Texture2D>("Screens/StageSelect/info_box");
                GxStaticImage gxInfoBox = new GxStaticImage(posInfo, IbxTex, new Vector2(IbxTex.Width, IbxTex.Height), IbxTex.Bounds, GRAPHICS_LAYER.MAIN, false, new Vector2((image.Width / 2 - IbxTex.Width / 2), 0) + offset);
                RevealOnCursorOver rocoInfoBox = new RevealOnCursorOver(gxInfoBox, posInfo, new Vector2(image.Width, image.Height));
                rocoInfoBox.Offset = offset;
                rocoInfoBox.FadeDelay = (int)fadeStart;
                rocoInfoBox.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(gxInfoBox);
                stageBox.AddComponent(rocoInfoBox);

                int score = 0;
                int cookies = 0;
                foreach (LevelInfo l in zone.Levels)
                {
                    score += l.Score;
                    cookies += l.Cookies;
                }

                GxText gxScore = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, score.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + (int)offset.X, -1 + (int)offset.Y + 5, 149, 30), Color.Black, false, false, true, true);
                gxScore.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxScore);
                RevealOnCursorOver rocoScore = new RevealOnCursorOver(gxScore, posInfo, new Vector2(image.Width, image.Height), "LevelDetailsPopup");
                rocoScore.Offset = offset;
                rocoScore.FadeDelay = (int)fadeStart;
                rocoScore.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoScore);

                GxText gxCookies = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, cookies.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + 20 + (int)offset.X, -75 + (int)offset.Y + 7, 95, 45), Color.White, true, false, true, true);
                gxCookies.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxCookies);
                RevealOnCursorOver rocoCookies = new RevealOnCursorOver(gxCookies, posInfo, new Vector2(image.Width, image.Height));
                rocoCookies.Offset = offset;
                rocoCookies.FadeDelay = (int)fadeStart;
                rocoCookies.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoCookies);

                int cookiesCollected = 0;
                foreach (LevelInfo l in zone.Levels)
                {
                    if (l.Status == LevelStatus.UNLOCKED)
                        cookiesCollected += 1;
                }

                GxText gxCookiesCollected = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, cookiesCollected.ToString(), new Rectangle(image.Width / 2 - IbxTex.Width / 2 + 20 + (int)offset.X, -30 + (int)offset.Y + 7, 95, 45), Color.White, true, false, true, true);
                gxCookiesCollected.Font = GraphicsEngine.FontNumbers;
                stageBox.AddComponent(gxCookiesCollected);
                RevealOnCursorOver rocoCookiesCollected = new RevealOnCursorOver(gxCookiesCollected, posInfo, new Vector2(image.Width, image.Height));
                rocoCookiesCollected.Offset = offset;
                rocoCookiesCollected.FadeDelay = (int)fadeStart;
                rocoCookiesCollected.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoCookiesCollected);

                GxText gxTitle = new GxText(posInfo, GRAPHICS_LAYER.FRONT1, zone.Name, new Rectangle(image.Width / 2 - IbxTex.Width / 2 + (int)offset.X, -113 + (int)offset.Y, 149, 20), Color.White, false, false, true, true);
                stageBox.AddComponent(gxTitle);
                RevealOnCursorOver rocoTitle = new RevealOnCursorOver(gxTitle, posInfo, new Vector2(image.Width, image.Height));
                rocoTitle.Offset = offset;
                rocoTitle.FadeDelay = (int)fadeStart;
                rocoTitle.FadeDuration = (int)fadeTime;
                stageBox.AddComponent(rocoTitle);

                stageBox.AddComponent(posInfo);
            }
            else
            {
                Texture2D image = ContentLoader.Load<Texture2D>(lockedImage);

                GxStaticImage gxLocked = new GxStaticImage(posInfo, image, new Vector2(image.Width, image.Height), image.Bounds, GRAPHICS_LAYER.BACK1, false, offset);
                gxLocked.Alpha = 0.0f;
                stageBox.AddComponent(gxLocked);
                GxLinearFadeIn gxFade = new GxLinearFadeIn(gxLocked, fadeStart, fadeTime);
                stageBox.AddComponent(gxFade);
            }

            return stageBox;
        }
    }
}
