/*
 * Drives the glow animation of a per-index Play button: after the base binding, it subscribes to
 * the change event of this index's "PlayButtonAnim" field, and on each change it reads that flag
 * from the model to play or stop the glow.
 */
using RocketGame.UI;
using SolreTec;
using ZalmeNo.Tools;
using ZalmeNo.Tools.Anims.VFX;
using UnityEngine;

namespace FruitSlots._SRC
{
    /// <summary>
    /// Fruit 游戏专用的 Play 按钮组件。
    /// 继承自 FruitPlayerSectorButton，在 PlayButtonAnim 状态变化时播放或停止发光动画特效。
    /// </summary>
    public class FruitPlayerSectorButtonPlay : FruitPlayerSectorButton
    {
        /// <summary>
        /// 发光动画组件，在 PlayButtonAnim 状态变化时被驱动播放或停止。
        /// </summary>
        [SerializeField] private AxAnim _glowAnim;

        /// <inheritdoc/>
        protected override void Bind()
        {
            base.Bind();
            Model.EventManager.AddAction(
                Constants.OnChanged(CommonUtils.Field(Index, "PlayButtonAnim")),
                OnPlayButtonAnimChanged);
        }

        /// <inheritdoc/>
        protected override void Unbind()
        {
            base.Unbind();
            // The key and handler must match those passed to AddAction in Bind for the
            // subscription to be removed.
            Model.EventManager.RemoveAction(
                Constants.OnChanged(CommonUtils.Field(Index, "PlayButtonAnim")),
                OnPlayButtonAnimChanged);
        }

        /// <summary>
        /// PlayButtonAnim 标志变化时，根据新值播放或停止按钮动画。
        /// </summary>
        private void OnPlayButtonAnimChanged()
        {
            // A missing field reads as false, so the glow stops.
            if (Model.GetBool(CommonUtils.Field(Index, "PlayButtonAnim"), false))
            {
                _glowAnim.Play();
                return;
            }

            _glowAnim.Stop();
        }
    }
}
