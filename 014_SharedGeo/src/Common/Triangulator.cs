/*
 * Triangulates polygons with the native GLU tessellator and yields an index array into a vertex
 * list. Callers run BeginPolygon, then BeginContour, AddVertex calls and EndContour for each
 * outline, and finally EndPolygon with a winding rule; Indices then holds three positions into
 * Vertices per triangle. While EndPolygon runs, native callbacks write a flat stream into
 * m_Primitives: a type code, vertex indices, and -1 to close each primitive. Triangulate reads
 * that stream twice, first to size the index array and then to fill it. Vertices that GLU creates
 * at crossings are appended to Vertices and passed to optional hooks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SlimMath;


namespace Shared.Geo.Common
{
  /// <summary>
  /// Owns one native tessellator from construction to Dispose. All per-polygon state lives in
  /// fields shared by the callbacks and the build steps, so one polygon must reach EndPolygon
  /// before the next BeginPolygon.
  /// </summary>
  public class Triangulator : IDisposable
  {
    /// <summary>
    /// Receives the four source vertex indices of a combine, their weights and the index of the new
    /// vertex, so per-vertex data such as texture coordinates can be blended for it.
    /// </summary>
    public delegate void AddTextureCoodinates(int[] index, float[] weight, int newIndex);
    /// <summary>
    /// Same arguments as AddTextureCoodinates, plus the live vertex list, which already contains
    /// the new vertex.
    /// </summary>
    public delegate void CombineRoutine(List<Vector3d> vertices, int[] index, float[] weight, int newIndex);

    /// <summary>
    /// Native handle created in the constructor and passed by value to every Glu call; it is
    /// deleted in Dispose.
    /// </summary>
    private readonly Glu.GLUtesselator tess;
    private Glu.TessBeginCallback m_GluTessBeginCallback;
    private Glu.TessVertexCallback m_GluTessVertexCallback;
    private Glu.TessEndCallback m_GluTessEndCallback;
    private Glu.TessCombineCallback m_GluTessCombineCallback;
    private Glu.TessErrorCallback m_GluTessErrorCallback;

    /// <summary>
    /// The collection of vertices that are used during triangulation.
    /// </summary>
    private readonly List<Vector3d> m_Vertices;

    /// <summary>
    /// The collection of vertices that are used during triangulation.
    /// </summary>
    public ReadOnlyCollection<Vector3d> Vertices { [MethodImpl(MethodImplOptions.NoInlining)] get { return new ReadOnlyCollection<Vector3d>(m_Vertices); } }


    /// <summary>
    /// Flag indicating that the combine callback would be or was called. This is
    /// necessary because we remove internally "unnecessary" vertices, that is
    /// vertices which are on a straight line.
    /// </summary>
    private bool m_bCombineCalled = false;

    /// <summary>
    /// Internal state
    /// </summary>
    private int m_BeginContourCalled = 0;

    /// <summary>
    /// The collection of indices after triangulation.
    /// </summary>
    private int[] m_Indices = null;

    /// <summary>
    /// The collection of indices after triangulation.
    /// </summary>
    public int[] Indices { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_Indices; } }

    /// <summary>
    /// Current indice index
    /// </summary>
    private int m_iIndex = 0;

    /// <summary>
    /// Generation of vertices.
    /// </summary>
    private readonly List<int> m_Primitives = new List<int>();

    /// <summary>
    /// Counts vertices created by CombineCallback for the current polygon. They are appended after
    /// the input vertices, so Vertices.Count minus this count gives the number of vertices passed
    /// to AddVertex.
    /// </summary>
    private int m_GeneratedVertices = 0;

    /// <summary>
    /// Optional hook called from CombineCallback; Dispose sets it to null.
    /// </summary>
    public AddTextureCoodinates AddTextureCoodinatesCallback = null;

    /// <summary>
    /// Optional hook called from CombineCallback after the texture hook; Dispose sets it to null.
    /// </summary>
    public CombineRoutine CombineRoutineCallback = null;

    #region Constructor

    /// <summary>
    /// Creates the GLU tessellator and registers the callbacks that collect its output. The
    /// delegates are kept in fields, so they stay alive as long as GLU holds them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Triangulator()
    {
      m_Vertices = new List<Vector3d>();
      // Every later call on this instance uses this handle, so the callbacks below must be
      // attached to it before any polygon starts.
      tess = Glu.gluNewTess();

      m_GluTessBeginCallback = BeginCallback;
      m_GluTessVertexCallback = VertexCallback;
      m_GluTessEndCallback = EndCallback;
      m_GluTessCombineCallback = CombineCallback;
      m_GluTessErrorCallback = ErrorCallback;
      // Each event code is paired with the delegate of the matching kind; Dispose reuses the same
      // five codes to detach them.
      Glu.gluTessCallback(this.tess, 100100, m_GluTessBeginCallback);
      Glu.gluTessCallback(this.tess, 100101, m_GluTessVertexCallback);
      Glu.gluTessCallback(this.tess, 100102, m_GluTessEndCallback);
      Glu.gluTessCallback(this.tess, 100105, m_GluTessCombineCallback);
      Glu.gluTessCallback(this.tess, 100103, m_GluTessErrorCallback);
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Dispose all internal used objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      // clean callbacks
      AddTextureCoodinatesCallback = null;
      CombineRoutineCallback = null;

      // replace callbacks by null functions
      Glu.gluTessCallback(this.tess, 100100, NullTessDelegates.NullBeginCallback);
      Glu.gluTessCallback(this.tess, 100101, NullTessDelegates.NullVertexCallback);
      Glu.gluTessCallback(this.tess, 100102, NullTessDelegates.NullEndCallback);
      Glu.gluTessCallback(this.tess, 100105, NullTessDelegates.NullCombineCallback);
      Glu.gluTessCallback(this.tess, 100103, NullTessDelegates.NullErrorCallback);
      // The instance delegates are released only after GLU points at the static no-op delegates.
      // Those stay reachable for the whole process, so GLU never holds a pointer to a delegate
      // that has been collected.
      m_GluTessBeginCallback = null;
      m_GluTessVertexCallback = null;
      m_GluTessEndCallback = null;
      m_GluTessCombineCallback = null;
      m_GluTessErrorCallback = null;

      // dispose tes
      Glu.gluDeleteTess(this.tess);
      // After this, Indices is null and Vertices is empty. The handle has been deleted, so the
      // instance must not be used again.
      m_Indices = null;
      m_Primitives.Clear();
      m_Vertices.Clear();
    }

    #endregion

    #region GLU Procedure Callbacks

    /// <summary>
    /// Opens a primitive in the stream by recording its type code. The build step handles the codes
    /// 4, 5 and 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BeginCallback(int type)
    {
      m_Primitives.Add(type);
    }

    /// <summary>
    /// GLU hands back the data value given with the vertex in AddVertex, or the one written in
    /// CombineCallback. That value is an index into m_Vertices, so it is stored as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void VertexCallback(IntPtr vertex_data)
    {
      m_Primitives.Add(vertex_data.ToInt32());
    }

    /// <summary>
    /// Closes the current primitive. A vertex index is never negative, so -1 can serve as the
    /// separator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EndCallback()
    {
      m_Primitives.Add(-1);
    }

    /// <summary>
    /// GLU calls this during EndPolygon when it needs a vertex that was not supplied, such as where
    /// edges cross. The new vertex gets the next position in m_Vertices, and that position goes
    /// back through dataOut[0], so later vertex callbacks refer to it like any input vertex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CombineCallback(double[] coords, IntPtr[] index, float[] weight, IntPtr[] dataOut)
    {
      // This flag feeds the condition that decides whether the build methods emit triangles in
      // sorted index order.
      m_bCombineCalled = true;

      // generate a new vertex
      ++m_GeneratedVertices;

      // output our new vertex index
      dataOut[0] = (IntPtr)m_Vertices.Count;

      // generate a new point based on the coordinates
      Vector3d v = new Vector3d(coords[0], coords[1], coords[2]);

      // add the vertex to our collection
      m_Vertices.Add(v);

      // four points from a gluquad
      int[] newIndex = new int[] { index[0].ToInt32(), index[1].ToInt32(), index[2].ToInt32(), index[3].ToInt32() };

      // texture assignment etc.
      if (AddTextureCoodinatesCallback != null)
      { AddTextureCoodinatesCallback(newIndex, weight, dataOut[0].ToInt32()); }

      // At this point the vertex list passed to the hook already ends with the new vertex at index
      // dataOut[0].
      if (CombineRoutineCallback != null)
      { CombineRoutineCallback(m_Vertices, newIndex, weight, dataOut[0].ToInt32()); }
    }

    /// <summary>
    /// Turns a GLU error into a managed exception that carries GLU's error text. If a debugger is
    /// attached, execution stops first so the state can be inspected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ErrorCallback(int errorCode)
    {
      if (Debugger.IsAttached) { Debugger.Break(); }
      throw new Exception(Glu.gluErrorString(errorCode));
    }

    #endregion

    #region Data Generation Routines

    /// <summary>
    /// Resets every per-polygon field, so one instance can triangulate many polygons in turn.
    /// Indices from the previous polygon become null here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginPolygon()
    {
      m_Vertices.Clear();
      m_Primitives.Clear();
      m_Indices = null;
      m_bCombineCalled = false;
      m_BeginContourCalled = 0;
      m_GeneratedVertices = 0;
      Glu.gluTessBeginPolygon(this.tess, IntPtr.Zero);
    }

    /// <summary>
    /// The normal is stored in the native tessellator, so it also applies to later polygons begun
    /// with the parameterless overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginPolygon(double normalX, double normalY, double normalZ)
    {
      Glu.gluTessNormal(this.tess, normalX, normalY, normalZ);
      this.BeginPolygon();
    }

    /// <summary>
    /// The contour count is kept because the build methods sort triangle indices only when the
    /// polygon had exactly one contour.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginContour()
    {
      ++m_BeginContourCalled;
      Glu.gluTessBeginContour(this.tess);
    }

    /// <summary>
    /// The vertex's future position in m_Vertices is sent as GLU's per-vertex data before the
    /// vertex is added, so the value that VertexCallback receives is this vertex's index. Example:
    /// with 3 vertices stored, the new one is sent as 3 and lands at position 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddVertex(double x, double y, double z)
    {
      Vector3d v = new Vector3d(x, y, z);
      Glu.gluTessVertex(this.tess, v.ToArray(), (IntPtr)m_Vertices.Count);
      m_Vertices.Add(v);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddVertex(Vector3d v)
    {
      this.AddVertex(v.X, v.Y, v.Z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EndContour()
    {
      Glu.gluTessEndContour(this.tess);
    }

    /// <summary>
    /// The winding rule is set just before ending, because gluTessEndPolygon is where GLU
    /// tessellates and fires the callbacks that fill m_Primitives. The enum value is passed through
    /// unchanged, so WindingRule values must equal the GLU codes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EndPolygon(WindingRule wrule)
    {
      // GLU_TESS_WINDING_RULE
      Glu.gluTessProperty(this.tess, 100140, Convert.ToInt32(wrule));
      Glu.gluTessEndPolygon(this.tess);

      this.Triangulate();
    }

    /// <summary>
    /// Returns the numbers of generated vertices.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetGeneratedVertexCount()
    {
      // BeginPolygon resets this count, so it covers only the latest polygon.
      return m_GeneratedVertices;
    }

    /// <summary>
    /// Sizes the index array first so it can be allocated once, then fills it. Both passes must
    /// agree on how each primitive is laid out in the stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Triangulate()
    {
      // This -1 follows the last primitive's own end marker. It sits where the next type code
      // would be read, so both passes stop there. For an empty polygon the stream is just [-1],
      // and Indices becomes an empty array.
      m_Primitives.Add(-1);

      // Run through all primitives and calculate the total indice buffer size
      // we need based on the types.
      int n = 0;
      int i = 0;
      while (m_Primitives[i] != -1)
      {
        // A fan or strip with k vertices gives k - 2 triangles. Example: for [6, a, b, c, d, -1],
        // the first three vertices count one triangle and d counts one more, so n grows by 2.
        if (m_Primitives[i] == 6 || m_Primitives[i] == 5)
        {
          // triangle fan or triangle strip
          ++i;                     // skip type
          i += 3;                  // skip first 3 vertices
          ++n;                     // first triangle
          while (m_Primitives[i] != -1)
          {
            ++n;
            ++i;                    // skip vertex generated by backend
          }
          ++i;                     // skip end
        }
        else if (m_Primitives[i] == 4)
        {
          // triangles
          ++i;                     // skip type
          // Plain triangles are stored as consecutive triples, so n grows once per triple.
          while (m_Primitives[i] != -1)
          {
            ++n;
            i += 3;                 // skip triangle
          }
          ++i;                     // skip end
        }
      }

      // allocate indice buffer
      m_Indices = new int[n * 3];
      // Write position in m_Indices; each AddToIndexBuffer call advances it by three.
      m_iIndex = 0;

      // Now run again through the generated data and this time add
      // our vertices to our indice buffer
      i = 0;
      // Each builder receives the position just after the type code and returns the position the
      // outer loop reads next.
      while (m_Primitives[i] != -1)
      {
        if (m_Primitives[i] == 6)
        {
          // triangle fan
          i = this.BuildTrianglesFromTriangleFan(++i);
        }
        else if (m_Primitives[i] == 5)
        {
          // triangle strip
          i = this.BuildTrianglesFromTriangleStrip(++i);
        }
        else if (m_Primitives[i] == 4)
        {
          // triangles
          i = this.BuildTrianglesFromTriangles(++i);
        }
      }

      // clear our primitives list
      m_Primitives.Clear();
    }

    /// <summary>
    /// The first vertex is the hub, and each consecutive pair after it forms a triangle with the
    /// hub. Example: for [6, a, b, c, d, -1] called at a, the triangles (a,b,c) and (a,c,d) are
    /// added, and the return value points past the -1. Sorting applies only when no combine vertex
    /// was created and there was one contour.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int BuildTrianglesFromTriangleFan(int i)
    {
      int p = i++;
      while (m_Primitives[i + 1] != -1)
      {
        if (m_bCombineCalled == false && m_BeginContourCalled == 1)
        {
          this.SortAndAddToIndexBuffer(m_Primitives[p], m_Primitives[i], m_Primitives[i + 1]);
        }
        else
        {
          this.AddToIndexBuffer(m_Primitives[p], m_Primitives[i], m_Primitives[i + 1]);
        }

        ++i;
      }

      return i + 2;
    }

    /// <summary>
    /// Each window of three consecutive vertices is a triangle, and every second window swaps its
    /// last two indices so all triangles keep the first one's winding. Example: for [5, a, b, c, d,
    /// -1] called at a, this gives (a,b,c) then (b,d,c), and the return value points past the -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int BuildTrianglesFromTriangleStrip(int i)
    {
      bool bFlipOrientation = true;
      while (m_Primitives[i + 2] != -1)
      {
        // Sorted output is used here only when a combine vertex was created and there was exactly
        // one contour.
        if (m_bCombineCalled == true && m_BeginContourCalled == 1)
        {
          if (bFlipOrientation == true)
          {
            this.SortAndAddToIndexBuffer(m_Primitives[i], m_Primitives[i + 1], m_Primitives[i + 2]);
          }
          else
          {
            this.SortAndAddToIndexBuffer(m_Primitives[i], m_Primitives[i + 2], m_Primitives[i + 1]);
          }
        }
        else
        {
          if (bFlipOrientation == true)
          {
            this.AddToIndexBuffer(m_Primitives[i], m_Primitives[i + 1], m_Primitives[i + 2]);
          }
          else
          {
            this.AddToIndexBuffer(m_Primitives[i], m_Primitives[i + 2], m_Primitives[i + 1]);
          }
        }

        // Alternates the order for the next window.
        bFlipOrientation = !bFlipOrientation;
        ++i;
      }

      return i + 3;
    }

    /// <summary>
    /// Reads consecutive triples until the end marker, with the same sorting condition as the strip
    /// builder.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int BuildTrianglesFromTriangles(int i)
    {
      while (m_Primitives[i] != -1)
      {
        if (m_bCombineCalled == true && m_BeginContourCalled == 1)
        {
          this.SortAndAddToIndexBuffer(m_Primitives[i], m_Primitives[i + 1], m_Primitives[i + 2]);
        }
        else
        {
          this.AddToIndexBuffer(m_Primitives[i], m_Primitives[i + 1], m_Primitives[i + 2]);
        }

        i += 3;
      }

      return i;
    }

    /// <summary>
    /// Emits the three indices in ascending order whatever their input order, which discards the
    /// original winding. Example: (7, 2, 5) fails a &lt; b, passes b &lt; c, fails a &lt; c, and is
    /// added as (2, 5, 7).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SortAndAddToIndexBuffer(int a, int b, int c)
    {
      if (a < b)
      {
        if (a < c)
        {
          if (b < c)
          { this.AddToIndexBuffer(a, b, c); }
          else
          { this.AddToIndexBuffer(a, c, b); }
        }
        else
        { this.AddToIndexBuffer(c, a, b); }
      }
      else
      {
        if (b < c)
        {
          if (a < c)
          { this.AddToIndexBuffer(b, a, c); }
          else
          { this.AddToIndexBuffer(b, c, a); }
        }
        else
        { this.AddToIndexBuffer(c, b, a); }
      }
    }

    /// <summary>
    /// The count pass sized m_Indices so that the last triangle ends exactly at its length.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddToIndexBuffer(int a, int b, int c)
    {
      m_Indices[m_iIndex++] = a;
      m_Indices[m_iIndex++] = b;
      m_Indices[m_iIndex++] = c;
    }

    #endregion

    /// <summary>
    /// No-op delegates, one per callback kind, held in static fields so they stay reachable for the
    /// whole process and GLU can keep pointing at them after a Triangulator is disposed.
    /// </summary>
    private static class NullTessDelegates
    {
      public static Glu.TessBeginCallback NullBeginCallback;
      public static Glu.TessVertexCallback NullVertexCallback;
      public static Glu.TessEndCallback NullEndCallback;
      public static Glu.TessCombineCallback NullCombineCallback;
      public static Glu.TessErrorCallback NullErrorCallback;

      [MethodImpl(MethodImplOptions.NoInlining)]
      static NullTessDelegates()
      {
        Triangulator.NullTessDelegates.NullBeginCallback =
          new Triangulator.Glu.TessBeginCallback(delegate(int type) { });

        Triangulator.NullTessDelegates.NullVertexCallback =
          new Triangulator.Glu.TessVertexCallback(delegate(IntPtr vertexdata) { });

        Triangulator.NullTessDelegates.NullEndCallback =
          new Triangulator.Glu.TessEndCallback(delegate() { });

        Triangulator.NullTessDelegates.NullCombineCallback =
          new Triangulator.Glu.TessCombineCallback(delegate(Double[] coordinates, IntPtr[] vertexdata, Single[] weight, IntPtr[] outdata) { });

        Triangulator.NullTessDelegates.NullErrorCallback =
          new Triangulator.Glu.TessErrorCallback(delegate(int errorcode) { });
      }
    }

    /// <summary>
    /// Helper class to call the glu functions.
    /// </summary>
    private static class Glu
    {
      #region Unmanaged delegate definitions

      /// <summary>
      /// Sequential layout with a single pointer field, so the struct marshals as the native
      /// tessellator pointer itself.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      internal struct GLUtesselator
      { private IntPtr Data; }

      internal delegate void TessBeginCallback(int type);

      internal delegate void TessVertexCallback([In()]IntPtr vertexData);

      internal delegate void TessEndCallback();

      /// <summary>
      /// SizeConst tells the marshaller how many elements to copy into each managed array: three
      /// coordinates, four source vertices and four weights.
      /// </summary>
      internal delegate void TessCombineCallback([In(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] Double[] coordinates,
        [In(), MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] IntPtr[] vertexData,
        [In(), MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] Single[] weight, [Out()]IntPtr[] outData);

      internal delegate void TessErrorCallback(int errorCode);

      #endregion

      #region DLL Imports

      [DllImport("glu32.dll", EntryPoint = "gluNewTess")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern GLUtesselator gluNewTess();

      /// <summary>
      /// The native function takes a generic function pointer, so each delegate kind gets its own
      /// import, and the marshaller produces a pointer with the matching signature.
      /// </summary>
      [DllImport("glu32.dll", EntryPoint = "gluTessCallback")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern void __gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessBeginCallback func);

      [DllImport("glu32.dll", EntryPoint = "gluTessCallback")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern void __gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessVertexCallback func);

      [DllImport("glu32.dll", EntryPoint = "gluTessCallback")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern void __gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessEndCallback func);

      [DllImport("glu32.dll", EntryPoint = "gluTessCallback")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern void __gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessCombineCallback func);

      [DllImport("glu32.dll", EntryPoint = "gluTessCallback")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern void __gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessErrorCallback func);

      [DllImport("glu32.dll", EntryPoint = "gluDeleteTess")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluDeleteTess([In()]GLUtesselator tess);

      [DllImport("glu32.dll", EntryPoint = "gluTessBeginPolygon")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessBeginPolygon([In()]GLUtesselator tess, [In()]IntPtr data);

      [DllImport("glu32.dll", EntryPoint = "gluTessNormal")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessNormal([In()]GLUtesselator tess, double x, double y, double z);

      [DllImport("glu32.dll", EntryPoint = "gluTessBeginContour")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessBeginContour([In()]GLUtesselator tess);

      /// <summary>
      /// GLU returns the data pointer unchanged in the vertex callback; here it carries a vertex
      /// index, not an address.
      /// </summary>
      [DllImport("glu32.dll", EntryPoint = "gluTessVertex")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessVertex([In()]GLUtesselator tess, [In()]double[] location, [In()]IntPtr data);

      [DllImport("glu32.dll", EntryPoint = "gluTessEndContour")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessEndContour([In()]GLUtesselator tess);

      /// <summary>
      /// The native property value is a double; the int winding code widens to it implicitly.
      /// </summary>
      [DllImport("glu32.dll", EntryPoint = "gluTessProperty")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessProperty([In()]GLUtesselator tess, int which, double data);

      [DllImport("glu32.dll", EntryPoint = "gluTessEndPolygon")]
      [SuppressUnmanagedCodeSecurity()]
      internal static extern void gluTessEndPolygon([In()]GLUtesselator tess);

      // avoid marshalling stortings storred in unmanaged memory block
      [DllImport("glu32.dll", EntryPoint = "gluErrorString")]
      [SuppressUnmanagedCodeSecurity()]
      private static extern IntPtr gluErrorStringUnsafe(int errorCode);

      #endregion

      #region Managed delegates

      /// <summary>
      /// These overloads forward to the matching private import, so callers choose one by delegate
      /// type alone.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessBeginCallback func)
      {
        __gluTessCallback(tess, which, func);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessVertexCallback func)
      {
        __gluTessCallback(tess, which, func);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessEndCallback func)
      {
        __gluTessCallback(tess, which, func);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessCombineCallback func)
      {
        __gluTessCallback(tess, which, func);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void gluTessCallback([In()]GLUtesselator tess, int which, [In()]TessErrorCallback func)
      {
        __gluTessCallback(tess, which, func);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static string gluErrorString(int errorCode)
      {
        // Copies the native text into a managed string and leaves the native buffer to GLU.
        return Marshal.PtrToStringAnsi(gluErrorStringUnsafe(errorCode));
      }
      #endregion
    }
  }
}
