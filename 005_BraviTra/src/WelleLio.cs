/*
 * Binds native scanning functions from two libraries exporting matching entry points: unprefixed
 * ones in XYZDLL.dll and INTELGRAPHIC_ ones in IXYZDLL.dll. It also binds a face library,
 * XYZDLL_Face.dll. Each Scan_ wrapper picks XYZDLL.dll when graphics_card is true and IXYZDLL.dll
 * otherwise, so a session must pass the same flag to every wrapper. Scan_Init and Scan_ReInit
 * start the face library, and Scan_Stop and Scan_ReInit finish it. Scan_Process and Scan_Paint
 * handle frames between those calls.
 */
using System;
using System.Runtime.InteropServices;

namespace BraviTra
{
    class WelleLio
    {
        public static bool PELVILIADll_Inited = false;

        /// <summary>
        /// Entries without a CallingConvention use the platform default, while STOP and MESHING
        /// declare Cdecl. Each declaration must match its native export, or the stack is unbalanced
        /// on 32-bit builds.
        /// </summary>
        [DllImport("XYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_INIT")]
        public static extern void XYZDLL_INIT(bool headmode);

        [DllImport("XYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_PROCESS")]
        public static extern float XYZDLL_PROCESS(byte[] rgb, UInt16[] depth);


        /// <summary>
        /// CharSet.Unicode passes both path strings as UTF-16 wide strings.
        /// </summary>
        [DllImport("XYZDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XYZDLL_STOP")]
        public static extern bool XYZDLL_STOP(bool save, String upnPtr_path, String upnPtr_input);

        [DllImport("XYZDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XYZDLL_MESHING")]
        public static extern bool XYZDLL_MESHING(int q, String upnPtr_path, String upnPtr_input, String upnPtr_output);

        [DllImport("XYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_REINIT")]
        public static extern void XYZDLL_REINIT(bool headmode);

        [DllImport("XYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_DRAW_PICTURE")]
        public static extern void XYZDLL_DRAW_PICTURE(byte[] img);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "INTELGRAPHIC_XYZDLL_INIT")]
        public static extern void INTELGRAPHIC_XYZDLL_INIT(bool headmode);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "INTELGRAPHIC_XYZDLL_PROCESS")]
        public static extern float INTELGRAPHIC_XYZDLL_PROCESS(byte[] rgb, UInt16[] depth);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "INTELGRAPHIC_XYZDLL_STOP")]
        public static extern bool INTELGRAPHIC_XYZDLL_STOP(bool save, String upnPtr_path, String upnPtr_input);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "INTELGRAPHIC_XYZDLL_MESHING")]
        public static extern bool INTELGRAPHIC_XYZDLL_MESHING(int q, String upnPtr_path, String upnPtr_input, [MarshalAs(UnmanagedType.LPWStr)]string upnPtr_output);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "INTELGRAPHIC_XYZDLL_REINIT")]
        public static extern void INTELGRAPHIC_XYZDLL_REINIT(bool headmode);

        [DllImport("IXYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "INTELGRAPHIC_XYZDLL_DRAW_PICTURE")]
        public static extern void INTELGRAPHIC_XYZDLL_DRAW_PICTURE(byte[] img);

        /// <summary>
        /// The LPWStr attributes override CharSet.Ansi, so both paths arrive as wide strings.
        /// </summary>
        [DllImport("IXYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "INTELGRAPHIC_XYZDLL_DOMASKPLY")]
        public static extern bool INTELGRAPHIC_XYZDLL_DOMASKPLY(bool save, [MarshalAs(UnmanagedType.LPWStr)] String upnPtr_path, [MarshalAs(UnmanagedType.LPWStr)] String upnPtr_input, float mvalue);

        [DllImport("XYZDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_DOMASKPLY")]
        public static extern bool XYZDLL_DOMASKPLY(bool save, [MarshalAs(UnmanagedType.LPWStr)] String upnPtr_path, [MarshalAs(UnmanagedType.LPWStr)] String upnPtr_input, float mvalue);


        // --- XYZDLL_Face.dll ---
        [DllImport("XYZDLL_Face.dll", CharSet =CharSet.Ansi, EntryPoint ="XYZDLL_FACE_PREVIEW")]
        public static extern void XYZDLL_FACE_PREVIEW(byte[] img);

        /// <summary>
        /// Sequential layout keeps the four ints in declared order, so XYZDLL_FACE_EXTRACT can fill
        /// them through its ref parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct XYZDLL_FrontFace
        {
            public int x;
            public int y;
            public int w;
            public int h;
        }

        /// <summary>
        /// The byte and ushort arrays are blittable, so they are pinned and passed directly, and
        /// native writes into image_face and depth_face are visible afterwards.
        /// </summary>
        [DllImport("XYZDLL_Face.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_FACE_EXTRACT")]
        public static extern int XYZDLL_FACE_EXTRACT(byte[] image, ushort[] depth, byte[] image_face, ushort[] depth_face, int w, int h, float parameter,ref XYZDLL_FrontFace data);

        [DllImport("XYZDLL_Face.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_FACE_INIT")]
        public static extern void XYZDLL_FACE_INIT();

        [DllImport("XYZDLL_Face.dll", CharSet = CharSet.Ansi, EntryPoint = "XYZDLL_FACE_FINISH")]
        public static extern void XYZDLL_FACE_FINISH();

        /// <summary>
        /// The face library starts first in both branches, then the scan library chosen by
        /// graphics_card.
        /// </summary>
        public static void Scan_Init(bool enable_head, bool graphics_card)
        {
            if(graphics_card == true)
            {
                XYZDLL_FACE_INIT();
                XYZDLL_INIT(enable_head);
            }
            else
            {
                XYZDLL_FACE_INIT();
                INTELGRAPHIC_XYZDLL_INIT(enable_head);
            }
        }

        public static float Scan_Process(byte[] color,UInt16[] depth, bool graphics_card)
        {
            if(graphics_card == true)
            {
                
                return XYZDLL_PROCESS(color, depth);
            }
            else
            {
                return INTELGRAPHIC_XYZDLL_PROCESS(color, depth);
            }
        }

        /// <summary>
        /// Finishes the face library first, whatever the flag. Mode 4 ends through DOMASKPLY with
        /// the value 1.0 instead of STOP. Any exception, such as a missing DLL or entry point, goes
        /// to Functions.Edit_Log and returns false, unlike the other wrappers, which let it
        /// propagate.
        /// </summary>
        public static bool Scan_Stop(bool enable_save, bool graphics_card, String path_folder, String path_file,int mode)
        {
            try
            {
                XYZDLL_FACE_FINISH();
                if (graphics_card == true)
                {
                  
                    if (mode == 4)
                    {
                        return XYZDLL_DOMASKPLY(enable_save, path_folder, path_file, 1.0f);
                    }
                    return XYZDLL_STOP(enable_save, path_folder, path_file);
                }
                else
                {
                   
                    if (mode == 4)
                    {
                        return INTELGRAPHIC_XYZDLL_DOMASKPLY(enable_save, path_folder, path_file, 1.0f);
                    }
                    return INTELGRAPHIC_XYZDLL_STOP(enable_save, path_folder, path_file);
                }
            }
            catch(Exception ex)
            {
                Functions.Edit_Log(ex.Message);
                return false;
            }
        }

        public static bool Scan_Reconstruct(int quality ,bool graphics_card, String path_folder, String path_file,String output)
        {
            if (graphics_card == true)
            {
                return XYZDLL_MESHING(quality, path_folder, path_file, output);
            }
            else
            {
                return INTELGRAPHIC_XYZDLL_MESHING(quality, path_folder, path_file, output);
            }
        }

        /// <summary>
        /// Restarts the face library (finish, then init) before reinitializing the scan library.
        /// </summary>
        public static void Scan_ReInit(bool enable_head, bool graphics_card)
        {
           
            XYZDLL_FACE_FINISH();
            XYZDLL_FACE_INIT();
            if (graphics_card == true)
            {
                XYZDLL_REINIT(enable_head);
            }
            else
            {
                INTELGRAPHIC_XYZDLL_REINIT(enable_head);
            }


        }

        /// <summary>
        /// The native call draws into img in place; the loop then reads it as 4-byte pixels with
        /// alpha in the fourth byte, assuming a length that is a multiple of 4. When a transparent
        /// pixel borders an opaque one, that opaque neighbour's first three bytes become 00 FF 00,
        /// marking the edge in green; the next pixel is checked before the previous one. With pixel
        /// alphas 255, 0, 0, 255, pixel 1 marks pixel 0 and pixel 2 marks pixel 3. Bounds keep i-4
        /// and i+7 inside the array. The same array is returned.
        /// </summary>
        public static byte[] Scan_Paint(byte[] img, bool graphics_card)
        {

            if(graphics_card == true)
            {
                XYZDLL_DRAW_PICTURE(img);
            }
            else
            {
                INTELGRAPHIC_XYZDLL_DRAW_PICTURE(img);
            }

            for (int i = 4; i < img.Length - 4; i = i + 4)
            {
                if (img[i + 3] == 0x00)
                {
                    if (img[i + 7] != 0x00)
                    {
                        img[i + 4] = 0x00;
                        img[i + 5] = 0xFF;
                        img[i + 6] = 0x00;
                    }
                    else if (img[i - 1] != 0x00)
                    {
                        img[i - 2] = 0x00;
                        img[i - 3] = 0xFF;
                        img[i - 4] = 0x00;
                    }
                }
            }

            return img;
        }
    }
}
