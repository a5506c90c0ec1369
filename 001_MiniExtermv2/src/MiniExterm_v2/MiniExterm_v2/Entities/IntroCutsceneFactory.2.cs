using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Entities
{
    public partial class IntroCutsceneFactory
    {
        private static List<Entity> CutSceneIntroduction_Scene7()
        {
            List<Entity> ret = new List<Entity>();

            // Camera reset
            Entity entity_1 = new Entity();
            {
                EVNTCameraResetOnEvent positioninformation = new EVNTCameraResetOnEvent(8);
                entity_1.AddComponent(positioninformation);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_1, 9);
                entity_1.AddComponent(deletion);
            }
            ret.Add(entity_1);

            // Background
            Entity entity_2 = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3((float)1920 / 2, 842, 0);
                entity_2.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/bg");
                GxStaticImage image_BG = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.BACK2);
                image_BG.Alpha = 0.0f;
                entity_2.AddComponent(image_BG);

                GxShowOnEvent show = new GxShowOnEvent(image_BG, 8);
                entity_2.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_2, 9);
                entity_2.AddComponent(deletion);
            }
            ret.Add(entity_2);

            // first crater
            Entity entity_cb = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3((float)1920 / 2 - 25, 842, 0);
                entity_cb.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/crater");
                GxStaticImage image_crater = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.FRONT1);
                image_crater.Alpha = 0.0f;
                entity_cb.AddComponent(image_crater);

                GxShowOnEvent show = new GxShowOnEvent(image_crater, 8);
                entity_cb.AddComponent(show);
            }

            // Second Crater
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3((float)1920 / 2, 842 - 26, 0);
                entity_cb.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/crater");
                GxStaticImage image_crater = new GxStaticImage(posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.FRONT2);
                image_crater.Alpha = 0.0f;
                entity_cb.AddComponent(image_crater);

                GxShowOnEvent show = new GxShowOnEvent(image_crater, 8);
                entity_cb.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_cb, 9);
                entity_cb.AddComponent(deletion);

                ParticlesOnEvent partic = new ParticlesOnEvent(8, ParticleEmitterFactory.IntroScene7);
                entity_cb.AddComponent(partic);
            }
            ret.Add(entity_cb);

            // Head
            Entity entity_0 = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(800 + 193, 700, 0);
                entity_0.AddComponent(posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/king_laugh");
                AnAnimation ku_anim = new AnAnimation(posinfo, textureArgh, new Vector2(textureArgh.Width / 2, textureArgh.Height), 100, 2, true, GRAPHICS_LAYER.FRONT2);
                ku_anim.Alpha = 0.0f;
                entity_0.AddComponent(ku_anim);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/king_blink");
                AnAnimation2 ku_anim_after = new AnAnimation2(posinfo, texture, true, GRAPHICS_LAYER.FRONT2);
                ku_anim_after.Frames = AnAnimation2.CreateFrames(2, 1000, texture); // first frame 1 second
                ku_anim_after.Frames[1].Duration = 100; // second frame 0.1 second
                ku_anim_after.Alpha = 0.0f;
                entity_0.AddComponent(ku_anim_after);

                GxSwitchOnEvent switch_ku = new GxSwitchOnEvent(ku_anim, ku_anim_after, 8, 6000);
                entity_0.AddComponent(switch_ku);

                GxShowOnEvent show = new GxShowOnEvent(ku_anim, 8);
                entity_0.AddComponent(show);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_0, 9);
                entity_0.AddComponent(deletion);
            }
            ret.Add(entity_0);

            // Left Stuff
            Entity slide_left = new Entity();
            // Base
            PositionInformationComponent base_head_posinfo = new PositionInformationComponent();
            {
                base_head_posinfo.Position = new Vector3((float)(0 - 400), 942, 0);
                slide_left.AddComponent(base_head_posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/slideinbg_left");
                GxStaticImage left_slide_back = new GxStaticImage(base_head_posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.OVERLAY2);
                slide_left.AddComponent(left_slide_back);

                EventLinearMovement linm_1 = new EventLinearMovement(slide_left, 8, base_head_posinfo, base_head_posinfo.Position, new Vector3(textureArgh.Width / 2, 942, 0),
                5000 + 500, 500, false, false);
                linm_1.IsSystemComponent = true;
                slide_left.AddComponent(linm_1);

                EventLinearMovement linm_2 = new EventLinearMovement(slide_left, 8, base_head_posinfo, new Vector3(textureArgh.Width / 2, 942, 0), base_head_posinfo.Position,
                10000 + 1500, 500, false, false);
                linm_2.IsSystemComponent = true;
                slide_left.AddComponent(linm_2);
            }
            // Ant	
            PositionInformationComponent ant_posinfo = new PositionInformationComponent();
            Texture2D textureAnt;
            {
                ant_posinfo.Position = new Vector3(0 - 600, 922, 0);
                slide_left.AddComponent(ant_posinfo);

                textureAnt = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/ant");
                GxStaticImage left_slide_ant = new GxStaticImage(ant_posinfo, textureAnt, new Vector2(textureAnt.Width, textureAnt.Height), textureAnt.Bounds, GRAPHICS_LAYER.OVERLAY3);
                slide_left.AddComponent(left_slide_ant);

                EventLinearMovement linm_ant_1 = new EventLinearMovement(slide_left, 8, ant_posinfo, ant_posinfo.Position, new Vector3(textureAnt.Width / 2 + 60, 922, 0),
                5000 + 500, 600, false, false);
                linm_ant_1.IsSystemComponent = true;
                slide_left.AddComponent(linm_ant_1);

                EventLinearMovement linm_ant_2 = new EventLinearMovement(slide_left, 8, ant_posinfo, new Vector3(textureAnt.Width / 2 + 60, 922, 0), ant_posinfo.Position,
                10000 + 1500, 600, false, false);
                linm_ant_2.IsSystemComponent = true;
                slide_left.AddComponent(linm_ant_2);
            }
            // Ant Mouth	
            PositionInformationComponent ant_mouth_posinfo = new PositionInformationComponent();
            {
                ant_mouth_posinfo.Position = new Vector3(textureAnt.Width / 2 + 170, 860, 0);
                slide_left.AddComponent(ant_mouth_posinfo);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/ant_mouth");
                AnAnimation ant_mouth_anim = new AnAnimation(ant_mouth_posinfo, texture, new Vector2(texture.Width / 2, texture.Height), 60, 2, true, GRAPHICS_LAYER.OVERLAY4);
                ant_mouth_anim.Alpha = 0.0f;
                slide_left.AddComponent(ant_mouth_anim);

                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, ant_mouth_anim, 5100 + 1000, 300);
                slide_left.AddComponent(fadein);
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, ant_mouth_anim, 10000 + 1000, 300);
                slide_left.AddComponent(fadeout);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(slide_left, 9);
                slide_left.AddComponent(deletion);
            }
            ret.Add(slide_left);

            // Right Stuff
            Entity slide_right = new Entity();
            // Right Base
            {
                PositionInformationComponent right_base_posinfo = new PositionInformationComponent();
                right_base_posinfo.Position = new Vector3((float)(1920 + 400), 942, 0);
                slide_right.AddComponent(right_base_posinfo);

                Texture2D textureArgh = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/slideinbg_right");
                GxStaticImage right_slide_back = new GxStaticImage(right_base_posinfo, textureArgh, new Vector2(textureArgh.Width, textureArgh.Height), textureArgh.Bounds, GRAPHICS_LAYER.OVERLAY2);
                slide_right.AddComponent(right_slide_back);

                EventLinearMovement linm_1 = new EventLinearMovement(slide_right, 8, right_base_posinfo, right_base_posinfo.Position, new Vector3((float)(1920 - textureArgh.Width / 2), 942, 0),
                10000 + 2000, 500, false, false);
                linm_1.IsSystemComponent = true;
                slide_right.AddComponent(linm_1);

                EventLinearMovement linm_2 = new EventLinearMovement(slide_right, 8, right_base_posinfo, new Vector3((float)(1920 - textureArgh.Width / 2), 942, 0), right_base_posinfo.Position,
                10000 + 2000 + 6000, 500, false, false);
                linm_2.IsSystemComponent = true;
                slide_right.AddComponent(linm_2);
            }
            // Fly	
            Texture2D textureFly;
            {
                PositionInformationComponent fly_posinfo = new PositionInformationComponent();
                fly_posinfo.Position = new Vector3(1920 + 600, 922, 0);
                slide_right.AddComponent(fly_posinfo);

                textureFly = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/fly");
                AnAnimation fly_anim = new AnAnimation(fly_posinfo, textureFly, new Vector2(textureFly.Width / 2, textureFly.Height), 25, 2, true, GRAPHICS_LAYER.OVERLAY3);
                slide_right.AddComponent(fly_anim);

                EventLinearMovement linm_1 = new EventLinearMovement(slide_right, 8, fly_posinfo, fly_posinfo.Position, new Vector3((float)(1920 - textureFly.Width / 2 + 60), 922, 0),
                10000 + 2000, 600, false, false);
                linm_1.IsSystemComponent = true;
                slide_right.AddComponent(linm_1);

                EventLinearMovement linm_2 = new EventLinearMovement(slide_right, 8, fly_posinfo, new Vector3((float)(1920 - textureFly.Width / 2 + 60), 922, 0), fly_posinfo.Position,
                10000 + 2000 + 6000, 600, false, false);
                linm_2.IsSystemComponent = true;
                slide_right.AddComponent(linm_2);
            }
            // Fly Mouth
            {
                PositionInformationComponent fly_mouth_posinfo = new PositionInformationComponent();
                fly_mouth_posinfo.Position = new Vector3((float)(1920 - textureFly.Width / 2 + 60), 770, 0);
                slide_left.AddComponent(fly_mouth_posinfo);

                Texture2D texture = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/fly_mouth");
                AnAnimation fly_mouth_anim = new AnAnimation(fly_mouth_posinfo, texture, new Vector2(texture.Width / 2, texture.Height), 60, 2, true, GRAPHICS_LAYER.OVERLAY4);
                fly_mouth_anim.Alpha = 0.0f;
                slide_left.AddComponent(fly_mouth_anim);

                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, fly_mouth_anim, 12600, 300);
                slide_left.AddComponent(fadein);
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, fly_mouth_anim, 17500, 300);
                slide_left.AddComponent(fadeout);
            }
            {
                DeleteOnEvent deletion = new DeleteOnEvent(slide_right, 9);
                slide_right.AddComponent(deletion);
            }
            ret.Add(slide_right);

            // Subtitles
            Entity entity_title = new Entity();
            {
                PositionInformationComponent position1 = new PositionInformationComponent();
                position1.Position = new Vector3(1920 / 2, 942, 0);
                entity_title.AddComponent(position1);

                PositionInformationComponent position2 = new PositionInformationComponent();
                position2.Position = new Vector3(1920 / 2 + 250, 942, 0);
                entity_title.AddComponent(position2);

                PositionInformationComponent position3 = new PositionInformationComponent();
                position3.Position = new Vector3(1920 / 2 - 250, 942, 0);
                entity_title.AddComponent(position3);

                // TEXT 1: King Goo
                GxText text1 = new GxText(position1, GRAPHICS_LAYER.OVERLAY2, "King Goo: Muahahaha!", new Rectangle(0, 20, 1820, 100), Color.White,
                    false, false, false, true);
                text1.Alpha = 0.0f;
                entity_title.AddComponent(text1);

                // TEXT 2: Ant
                GxText text2 = new GxText(position2, GRAPHICS_LAYER.OVERLAY2, "Ant: Uh, I don't think it's us that you should be worried about.",
                    new Rectangle(0, 20, 1300, 100), Color.White, false, true, false, true);
                text2.Alpha = 0.0f;
                entity_title.AddComponent(text2);

                // TEXT 3: Fly
                GxText text3 = new GxText(position3, GRAPHICS_LAYER.OVERLAY2, "Fly: Yeah, it's the giants living in the castle behind you that you should talk to.",
                    new Rectangle(0, 20, 1300, 100), Color.White, false, true, false, true);
                text3.Alpha = 0.0f;
                entity_title.AddComponent(text3);

                // FADE INs
                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, text1, 0 + 500, 500);
                entity_title.AddComponent(fadein);
                GxLinearFadeInOnEvent fadein1 = new GxLinearFadeInOnEvent(8, text2, 5000 + 1000, 500);
                entity_title.AddComponent(fadein1);
                GxLinearFadeInOnEvent fadein2 = new GxLinearFadeInOnEvent(8, text3, 12000 + 1000, 500);
                entity_title.AddComponent(fadein2);

                // FADE Outs
                GxLinearFadeOutOnEvent fadeout = new GxLinearFadeOutOnEvent(8, text1, 4250 + 500, 500);
                entity_title.AddComponent(fadeout);
                GxLinearFadeOutOnEvent fadeout1 = new GxLinearFadeOutOnEvent(8, text2, 10000 + 1000, 500);
                entity_title.AddComponent(fadeout1);
                GxLinearFadeOutOnEvent fadeout2 = new GxLinearFadeOutOnEvent(8, text3, 17000 + 1000, 500);
                entity_title.AddComponent(fadeout2);
            }

            {
                DeleteOnEvent deletion = new DeleteOnEvent(entity_title, 9);
                entity_title.AddComponent(deletion);
            }
            ret.Add(entity_title);

            // Moonpieces
            Entity entity_rr = new Entity();
            {
                {
                    DeleteOnEvent deletion = new DeleteOnEvent(entity_rr, 9);
                    entity_rr.AddComponent(deletion);
                }

                Vector3 posi1 = new Vector3(900 - 320, 1050 - 460, 0);
                Vector3 posi2 = new Vector3(1260, 1100 - 700, 0);
                Vector3 posi3 = new Vector3(1360, 1150 - 450, 0);
                Vector3 posi4 = new Vector3(400, 750 - 250, 0);

                PositionInformationComponent pos1 = new PositionInformationComponent();
                pos1.Position = posi1;
                entity_rr.AddComponent(pos1);

                PositionInformationComponent pos2 = new PositionInformationComponent();
                pos2.Position = posi2;
                entity_rr.AddComponent(pos2);

                PositionInformationComponent pos3 = new PositionInformationComponent();
                pos3.Position = posi3;
                entity_rr.AddComponent(pos3);

                PositionInformationComponent pos4 = new PositionInformationComponent();
                pos4.Position = posi4;
                entity_rr.AddComponent(pos4);

                Texture2D floor1 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh1");
                Texture2D floor2 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh2");
                Texture2D floor3 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh3");
                Texture2D floor4 = ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/laugh4");

                GxStaticImage final3a = new GxStaticImage(pos1, floor1, new Vector2(floor1.Bounds.X, floor1.Bounds.Y), floor1.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final4a = new GxStaticImage(pos2, floor2, new Vector2(floor2.Bounds.X, floor2.Bounds.Y), floor2.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final5a = new GxStaticImage(pos3, floor3, new Vector2(floor3.Bounds.X, floor3.Bounds.Y), floor3.Bounds, GRAPHICS_LAYER.FRONT3);
                GxStaticImage final6a = new GxStaticImage(pos4, floor4, new Vector2(floor4.Bounds.X, floor4.Bounds.Y), floor4.Bounds, GRAPHICS_LAYER.FRONT3);
                final3a.Alpha = 0.0f;
                final4a.Alpha = 0.0f;
                final5a.Alpha = 0.0f;
                final6a.Alpha = 0.0f;
                entity_rr.AddComponent(final3a);
                entity_rr.AddComponent(final4a);
                entity_rr.AddComponent(final5a);
                entity_rr.AddComponent(final6a);

                GxLinearFadeInOnEvent fadein1 = new GxLinearFadeInOnEvent(8, final3a, 0 + 0, 0);
                GxLinearFadeInOnEvent fadein2 = new GxLinearFadeInOnEvent(8, final4a, 5000 - 3750 + 0, 0);
                GxLinearFadeInOnEvent fadein3 = new GxLinearFadeInOnEvent(8, final5a, 5000 - 2500 + 0, 0);
                GxLinearFadeInOnEvent fadein4 = new GxLinearFadeInOnEvent(8, final6a, 5000 - 1250 + 0, 0);
                entity_rr.AddComponent(fadein1);
                entity_rr.AddComponent(fadein2);
                entity_rr.AddComponent(fadein3);
                entity_rr.AddComponent(fadein4);

                GxLinearFadeOutOnEvent fadeout1 = new GxLinearFadeOutOnEvent(8, final3a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout2 = new GxLinearFadeOutOnEvent(8, final4a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout3 = new GxLinearFadeOutOnEvent(8, final5a, 4750, 0);
                GxLinearFadeOutOnEvent fadeout4 = new GxLinearFadeOutOnEvent(8, final6a, 4750, 0);
                entity_rr.AddComponent(fadeout1);
                entity_rr.AddComponent(fadeout2);
                entity_rr.AddComponent(fadeout3);
                entity_rr.AddComponent(fadeout4);

                ret.Add(entity_rr);
            }

            // Fade to black
            Entity entity_divider = new Entity();
            {
                PositionInformationComponent posinfo = new PositionInformationComponent();
                posinfo.Position = new Vector3(1920 / 2, 1080, 0);
                entity_divider.AddComponent(posinfo);

                Texture2D blackTexture = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
                Color[] blackData = new Color[1];
                blackData[0] = new Color(0f, 0f, 0f, 1f);
                blackTexture.SetData<Color>(blackData);

                GxStaticImage divide_img = new GxStaticImage(posinfo, blackTexture, new Vector2(1920, 1080), blackTexture.Bounds, GRAPHICS_LAYER.OVERLAY2, true);
                divide_img.Alpha = 0.0f;
                entity_divider.AddComponent(divide_img);

                GxLinearFadeInOnEvent fadein = new GxLinearFadeInOnEvent(8, divide_img, 18000 + 500, 1000);
                entity_divider.AddComponent(fadein);

                DeleteOnEvent deletion = new DeleteOnEvent(entity_divider, 9);
                entity_divider.AddComponent(deletion);

                ret.Add(entity_divider);
            }

            // Scene end event
            Entity entity_control = new Entity();
            {
                EventTimerOnEvent events = new EventTimerOnEvent(8, 18500 + 1000, 9, false);
                entity_control.AddComponent(events);

                DeleteOnEvent deletion = new DeleteOnEvent(entity_control, 9);
                entity_control.AddComponent(deletion);

                ret.Add(entity_control);
            }

            return ret;
        }
    }
}
