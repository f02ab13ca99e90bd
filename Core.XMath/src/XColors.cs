/*
 * Gives a fixed palette of named colors as static get-only properties. On every read, each
 * property passes one 32-bit literal to XColor.FromUInt32. The class has no fields, so it holds no
 * state and needs no setup or call order. Its private constructor and sealed modifier leave the
 * static properties as the only way to use it. The properties run in alphabetical order by name.
 */
namespace Core.XMath
{
    /// <summary>WPF colors</summary>
    public sealed class XColors
    {
        /// <summary>
        /// Private, so no instance can be created outside the class; every member is static, so an
        /// instance would carry nothing.
        /// </summary>
        private XColors()
        {
        }

        /// <summary>
        /// This color is some similar to <see cref="White"/> with slight hue of cyan
        /// </summary>
        public static XColor AliceBlue
        {
            // No result is cached in a field: each read calls FromUInt32 again, so whether two
            // reads compare equal rests on XColor's own equality.
            get
            {
                return XColor.FromUInt32( 0xfff0f8ff );
            }
        }

        public static XColor AntiqueWhite
        {
            get
            {
                // Hex digits in C# literals ignore case, so these upper-case digits give the same
                // number that lower-case ones would.
                return XColor.FromUInt32( 0xffFAEBD7 );
            }
        }

        public static XColor Aqua
        {
            get
            {
                // Passes the same literal as Cyan, so the two names give equal input to
                // FromUInt32; editing one literal without the other makes them differ.
                return XColor.FromUInt32( 0xff00ffff );
            }
        }

        public static XColor Aquamarine
        {
            get
            {
                return XColor.FromUInt32( 0xff7fffd4 );
            }
        }

        public static XColor Azure
        {
            get
            {
                return XColor.FromUInt32( 0xfff0ffff );
            }
        }

        public static XColor Beige
        {
            get
            {
                return XColor.FromUInt32( 0xfff5f5dc );
            }
        }
        
        public static XColor Bisque
        {
            get
            {
                return XColor.FromUInt32( 0xffffe4c4 );
            }
        }

        public static XColor Black
        {
            get
            {
                return XColor.FromUInt32( 0xff000000 );
            }
        }

        public static XColor BlanchedAlmond
        {
            get
            {
                return XColor.FromUInt32( 0xffffebcd );
            }
        }

        public static XColor Blue
        {
            get
            {
                return XColor.FromUInt32( 0xff0000ff );
            }
        }

        public static XColor BlueViolet
        {
            get
            {
                return XColor.FromUInt32( 0xff8a2be2 );
            }
        }

        public static XColor Brown
        {
            get
            {
                return XColor.FromUInt32( 0xffa52a2a );
            }
        }

        public static XColor BurlyWood
        {
            get
            {
                return XColor.FromUInt32( 0xffdeb887 );
            }
        }

        public static XColor CadetBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff5f9ea0 );
            }
        }

        public static XColor Chartreuse
        {
            get
            {
                return XColor.FromUInt32( 0xff7fff00 );
            }
        }

        public static XColor Chocolate
        {
            get
            {
                return XColor.FromUInt32( 0xffd2691e );
            }
        }

        public static XColor Coral
        {
            get
            {
                return XColor.FromUInt32( 0xffff7f50 );
            }
        }

        public static XColor CornflowerBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff6495ed );
            }
        }

        public static XColor Cornsilk
        {
            get
            {
                return XColor.FromUInt32( 0xfffff8dc );
            }
        }

        public static XColor Crimson
        {
            get
            {
                return XColor.FromUInt32( 0xffdc143c );
            }
        }

        public static XColor Cyan
        {
            get
            {
                // Same literal as Aqua; keep the two in step if either changes.
                return XColor.FromUInt32( 0xff00ffff );
            }
        }

        public static XColor DarkBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff00008b );
            }
        }

        public static XColor DarkCyan
        {
            get
            {
                return XColor.FromUInt32( 0xff008b8b );
            }
        }

        public static XColor DarkGoldenrod
        {
            get
            {
                return XColor.FromUInt32( 0xffb8860b );
            }
        }

        public static XColor DarkGray
        {
            get
            {
                return XColor.FromUInt32( 0xffa9a9a9 );
            }
        }

        public static XColor DarkGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff006400);
            }
        }

        public static XColor DarkKhaki
        {
            get
            {
                return XColor.FromUInt32( 0xffbdb76b );
            }
        }

        public static XColor DarkMagenta
        {
            get
            {
                return XColor.FromUInt32( 0xff8b008b );
            }
        }

        public static XColor DarkOliveGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff556b2f );
            }
        }

        public static XColor DarkOrange
        {
            get
            {
                return XColor.FromUInt32( 0xffff8c00 );
            }
        }

        public static XColor DarkOrchid
        {
            get
            {
                return XColor.FromUInt32( 0xff9932cc);
            }
        }

        public static XColor DarkRed
        {
            get
            {
                return XColor.FromUInt32( 0xff8b0000 );
            }
        }

        public static XColor DarkSalmon
        {
            get
            {
                return XColor.FromUInt32( 0xffe9967a );
            }
        }

        public static XColor DarkSeaGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff8fbc8f );
            }
        }

        public static XColor DarkSlateBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff483d8b );
            }
        }

        public static XColor DarkSlateGray
        {
            get
            {
                return XColor.FromUInt32( 0xff2f4f4f );
            }
        }

        public static XColor DarkTurquoise
        {
            get
            {
                return XColor.FromUInt32( 0xff00ced1 );
            }
        }

        public static XColor DarkViolet
        {
            get
            {
                return XColor.FromUInt32( 0xff9400d3 );
            }
        }

        public static XColor DeepPink
        {
            get
            {
                return XColor.FromUInt32( 0xffff1493 );
            }
        }

        public static XColor DeepSkyBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff00bfff );
            }
        }

        public static XColor DimGray
        {
            get
            {
                return XColor.FromUInt32( 0xff696969 );
            }
        }

        public static XColor DodgerBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff1e90ff );
            }
        }

        public static XColor Firebrick
        {
            get
            {
                return XColor.FromUInt32( 0xffb22222 );
            }
        }

        public static XColor FloralWhite
        {
            get
            {
                return XColor.FromUInt32( 0xfffffaf0 );
            }
        }

        public static XColor ForestGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff228b22 );
            }
        }

        public static XColor Fuchsia
        {
            get
            {
                // Same literal as Magenta, so both names yield the same input value.
                return XColor.FromUInt32( 0xffff00ff );
            }
        }

        public static XColor Gainsboro
        {
            get
            {
                return XColor.FromUInt32( 0xffdcdcdc );
            }
        }

        public static XColor GhostWhite
        {
            get
            {
                return XColor.FromUInt32( 0xfff8f8ff );
            }
        }

        public static XColor Gold
        {
            get
            {
                return XColor.FromUInt32( 0xffffd700 );
            }
        }

        public static XColor Goldenrod
        {
            get
            {
                return XColor.FromUInt32( 0xffdaa520 );
            }
        }

        /// <summary>a color between black and white</summary>
        public static XColor Gray
        {
            get
            {
                return XColor.FromUInt32( 0xff808080 );
            }
        }

        public static XColor Green
        {
            get
            {
                return XColor.FromUInt32( 0xff008000 );
            }
        }

        public static XColor GreenYellow
        {
            get
            {
                return XColor.FromUInt32( 0xffadff2f );
            }
        }

        public static XColor Honeydew
        {
            get
            {
                return XColor.FromUInt32( 0xfff0fff0 );
            }
        }

        public static XColor HotPink
        {
            get
            {
                return XColor.FromUInt32( 0xffff69b4 );
            }
        }

        public static XColor IndianRed
        {
            get
            {
                return XColor.FromUInt32( 0xffcd5c5c );
            }
        }

        public static XColor Indigo
        {
            get
            {
                return XColor.FromUInt32( 0xff4b0082 );
            }
        }

        public static XColor Ivory
        {
            get
            {
                return XColor.FromUInt32( 0xfffffff0 );
            }
        }

        public static XColor Khaki
        {
            get
            {
                return XColor.FromUInt32( 0xfff0e68c );
            }
        }

        public static XColor Lavender
        {
            get
            {
                return XColor.FromUInt32( 0xffe6e6fa );
            }
        }

        public static XColor LavenderBlush
        {
            get
            {
                return XColor.FromUInt32( 0xfffff0f5 );
            }
        }

        public static XColor LawnGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff7cfc00 );
            }
        }

        public static XColor LemonChiffon
        {
            get
            {
                return XColor.FromUInt32( 0xfffffacd );
            }
        }

        public static XColor LightBlue
        {
            get
            {
                return XColor.FromUInt32( 0xffadd8e6 );
            }
        }

        public static XColor LightCoral
        {
            get
            {
                return XColor.FromUInt32( 0xfff08080 );
            }
        }

        public static XColor LightCyan
        {
            get
            {
                return XColor.FromUInt32( 0xffe0ffff );
            }
        }

        public static XColor LightGoldenrodYellow
        {
            get
            {
                return XColor.FromUInt32( 0xfffafad2 );
            }
        }

        public static XColor LightGray
        {
            get
            {
                return XColor.FromUInt32( 0xffd3d3d3 );
            }
        }

        public static XColor LightGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff90ee90 );
            }
        }

        public static XColor LightPink
        {
            get
            {
                return XColor.FromUInt32( 0xffffb6c1 );
            }
        }

        public static XColor LightSalmon
        {
            get
            {
                return XColor.FromUInt32( 0xffffa07a );
            }
        }

        public static XColor LightSeaGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff20b2aa );
            }
        }

        public static XColor LightSkyBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff87cefa );
            }
        }

        public static XColor LightSlateGray
        {
            get
            {
                return XColor.FromUInt32( 0xff778899 );
            }
        }

        public static XColor LightSteelBlue
        {
            get
            {
                return XColor.FromUInt32( 0xffb0c4de );
            }
        }

        public static XColor LightYellow
        {
            get
            {
                return XColor.FromUInt32( 0xffffffe0 );
            }
        }

        public static XColor Lime
        {
            get
            {
                return XColor.FromUInt32( 0xff00ff00 );
            }
        }

        public static XColor LimeGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff32cd32 );
            }
        }

        public static XColor Linen
        {
            get
            {
                return XColor.FromUInt32( 0xfffaf0e6 );
            }
        }

        public static XColor Magenta
        {
            get
            {
                // Same literal as Fuchsia; keep the two in step if either changes.
                return XColor.FromUInt32( 0xffff00ff );
            }
        }

        public static XColor Maroon
        {
            get
            {
                return XColor.FromUInt32( 0xff800000 );
            }
        }

        public static XColor MediumAquamarine
        {
            get
            {
                return XColor.FromUInt32( 0xff66cdaa );
            }
        }

        public static XColor MediumBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff0000cd );
            }
        }

        public static XColor MediumOrchid
        {
            get
            {
                return XColor.FromUInt32( 0xffba55d3 );
            }
        }

        public static XColor MediumPurple
        {
            get
            {
                return XColor.FromUInt32( 0xff9370db );
            }
        }

        public static XColor MediumSeaGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff3cb371 );
            }
        }

        public static XColor MediumSlateBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff7b68ee );
            }
        }

        public static XColor MediumSpringGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff00fa9a );
            }
        }

        public static XColor MediumTurquoise
        {
            get
            {
                return XColor.FromUInt32( 0xff48d1cc );
            }
        }

        public static XColor MediumVioletRed
        {
            get
            {
                return XColor.FromUInt32( 0xffc71585 );
            }
        }

        public static XColor MidnightBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff191970 );
            }
        }

        public static XColor MintCream
        {
            get
            {
                return XColor.FromUInt32( 0xfff5fffa );
            }
        }

        public static XColor MistyRose
        {
            get
            {
                return XColor.FromUInt32( 0xffffe4e1 );
            }
        }

        public static XColor Moccasin
        {
            get
            {
                return XColor.FromUInt32( 0xffffe4b5 );
            }
        }

        public static XColor NavajoWhite
        {
            get
            {
                return XColor.FromUInt32( 0xffffdead );
            }
        }

        public static XColor Navy
        {
            get
            {
                return XColor.FromUInt32( 0xff000080 );
            }
        }

        public static XColor OldLace
        {
            get
            {
                return XColor.FromUInt32( 0xfffdf5e6 );
            }
        }

        public static XColor Olive
        {
            get
            {
                return XColor.FromUInt32( 0xff808000 );
            }
        }

        public static XColor OliveDrab
        {
            get
            {
                return XColor.FromUInt32( 0xff6b8e23 );
            }
        }

        public static XColor Orange
        {
            get
            {
                return XColor.FromUInt32( 0xffffa500 );
            }
        }

        public static XColor OrangeRed
        {
            get
            {
                return XColor.FromUInt32( 0xffff4500 );
            }
        }

        public static XColor Orchid
        {
            get
            {
                return XColor.FromUInt32( 0xffda70d6 );
            }
        }

        public static XColor PaleGoldenrod
        {
            get
            {
                return XColor.FromUInt32( 0xffeee8aa );
            }
        }

        public static XColor PaleGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff98fb98 );
            }
        }

        public static XColor PaleTurquoise
        {
            get
            {
                return XColor.FromUInt32( 0xffafeeee );
            }
        }

        public static XColor PaleVioletRed
        {
            get
            {
                return XColor.FromUInt32( 0xffdb7093 );
            }
        }

        public static XColor PapayaWhip
        {
            get
            {
                return XColor.FromUInt32( 0xffffefd5 );
            }
        }

        public static XColor PeachPuff
        {
            get
            {
                return XColor.FromUInt32( 0xffffdab9 );
            }
        }

        public static XColor Peru
        {
            get
            {
                return XColor.FromUInt32( 0xffcd853f );
            }
        }

        public static XColor Pink
        {
            get
            {
                return XColor.FromUInt32( 0xffffc0cb );
            }
        }

        public static XColor Plum
        {
            get
            {
                return XColor.FromUInt32( 0xffdda0dd );
            }
        }

        public static XColor PowderBlue
        {
            get
            {
                return XColor.FromUInt32( 0xffb0e0e6 );
            }
        }

        public static XColor Purple
        {
            get
            {
                return XColor.FromUInt32( 0xff800080 );
            }
        }

        public static XColor Red
        {
            get
            {
                return XColor.FromUInt32( 0xffff0000 );
            }
        }

        public static XColor RosyBrown
        {
            get
            {
                return XColor.FromUInt32( 0xffbc8f8f );
            }
        }

        public static XColor RoyalBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff4169e1 );
            }
        }

        public static XColor SaddleBrown
        {
            get
            {
                return XColor.FromUInt32( 0xff8b4513 );
            }
        }

        public static XColor Salmon
        {
            get
            {
                return XColor.FromUInt32( 0xfffa8072 );
            }
        }

        public static XColor SandyBrown
        {
            get
            {
                return XColor.FromUInt32( 0xfff4a460 );
            }
        }

        public static XColor SeaGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff2e8b57 );
            }
        }

        public static XColor SeaShell
        {
            get
            {
                return XColor.FromUInt32( 0xfffff5ee );
            }
        }

        public static XColor Sienna
        {
            get
            {
                return XColor.FromUInt32( 0xffa0522d );
            }
        }

        public static XColor Silver
        {
            get
            {
                return XColor.FromUInt32( 0xffc0c0c0 );
            }
        }

        public static XColor SkyBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff87ceeb );
            }
        }

        public static XColor SlateBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff6a5acd );
            }
        }

        public static XColor SlateGray
        {
            get
            {
                return XColor.FromUInt32( 0xff708090 );
            }
        }

        public static XColor Snow
        {
            get
            {
                return XColor.FromUInt32( 0xfffffafa );
            }
        }

        public static XColor SpringGreen
        {
            get
            {
                return XColor.FromUInt32( 0xff00ff7f );
            }
        }

        public static XColor SteelBlue
        {
            get
            {
                return XColor.FromUInt32( 0xff4682b4 );
            }
        }

        public static XColor Tan
        {
            get
            {
                return XColor.FromUInt32( 0xffd2b48c );
            }
        }

        public static XColor Teal
        {
            get
            {
                return XColor.FromUInt32( 0xff008080 );
            }
        }

        public static XColor Thistle
        {
            get
            {
                return XColor.FromUInt32( 0xffd8bfd8 );
            }
        }

        public static XColor Tomato
        {
            get
            {
                return XColor.FromUInt32( 0xffff6347 );
            }
        }

        public static XColor Transparent
        {
            get
            {
                // The only literal here whose top byte is 0x00 rather than 0xff; its lower 24 bits
                // match White's literal, so the two differ only in that byte.
                return XColor.FromUInt32( 0x00ffffff );
            }
        }

        public static XColor Turquoise
        {
            get
            {
                return XColor.FromUInt32( 0xff40e0d0 );
            }
        }

        public static XColor Violet
        {
            get
            {
                return XColor.FromUInt32( 0xffee82ee );
            }
        }

        public static XColor Wheat
        {
            get
            {
                return XColor.FromUInt32( 0xfff5deb3 );
            }
        }

        public static XColor White
        {
            get
            {
                // Every bit of this literal is set, the largest value a uint holds; Transparent's
                // literal differs from it only in the top byte.
                return XColor.FromUInt32( 0xffffffff );
            }
        }

        public static XColor WhiteSmoke
        {
            get
            {
                return XColor.FromUInt32( 0xfff5f5f5 );
            }
        }

        public static XColor Yellow
        {
            get
            {
                return XColor.FromUInt32( 0xffffff00 );
            }
        }

        public static XColor YellowGreen
        {
            get
            {
                // A new entry needs its own getter with an eight-digit literal: a literal written
                // with six digits gets a top byte of 0x00, the form only Transparent uses. Keeping
                // the alphabetical order makes shared literals such as Aqua and Cyan easier to
                // spot.
                return XColor.FromUInt32( 0xff9acd32 );
            }
        }
    }

}  
