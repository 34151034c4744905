using System;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows;

namespace Autodesk.Private.Windows
{
    internal class DisabledShaderEffect : ShaderEffect
    {
        public DisabledShaderEffect()
        {
            PixelShader = new PixelShader();
            // The shader is loaded as a pack resource from the AlneRa assembly; renaming or
            // moving the file breaks the effect at load time.
            PixelShader.UriSource = new Uri("/AlneRa;component/DisabledElement.ps", UriKind.Relative);
            // Pushes the initial sampler value to the shader so it has input before the property
            // is first set.
            this.UpdateShaderValue(InputProperty);
        }

        public Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        /// <summary>
        /// Sampler register 0 is where the pixel shader reads its input texture.
        /// </summary>
        public static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(DisabledShaderEffect), 0);

    }
}
