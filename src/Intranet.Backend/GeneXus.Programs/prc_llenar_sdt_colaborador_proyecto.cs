/*
 * Builds a list of collaborator entries for one project from task activities joined to their
 * tasks, where the task's project id equals the given value. execute stores the id and creates an
 * empty collection. It then calls initialize, which allocates single-element row buffers and the
 * data store provider. Next, executePrivate walks cursor 0, copying each fetched row from those
 * buffers into a new item that is added to the collection. The helper class at the end supplies
 * the SQL and fills the buffers by position, so the buffer order given in initialize must match
 * the indices used in getResults.
 */
using System;
using System.Data;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System.Xml.Serialization;
using System.Threading;
using GeneXus.Http.Client;
namespace GeneXus.Programs
{
   public class prc_llenar_sdt_colaborador_proyecto : GXProcedure
   {
      /// <summary>
      /// Creates its own context and loads the data stores. IsMain is true, so cleanup closes the
      /// connections this instance opened.
      /// </summary>
      public prc_llenar_sdt_colaborador_proyecto( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsAFPrivado = context.GetDataStore("AFPrivado");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("TemaAdminLTE");
      }

      /// <summary>
      /// Reuses the caller's context. IsMain is false, so cleanup leaves that context's connections
      /// open for the caller.
      /// </summary>
      public prc_llenar_sdt_colaborador_proyecto( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsAFPrivado = context.GetDataStore("AFPrivado");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// The out value is assigned only after executePrivate finishes. A project with no matching
      /// rows yields an empty collection, not null.
      /// </summary>
      public void execute( string aP0_ProyId ,
                           out GXBaseCollection<Sdtsdt_colaborador_proyecto> aP1_sdt_colaborador_proyecto )
      {
         this.AV8ProyId = aP0_ProyId;
         this.AV9sdt_colaborador_proyecto = new GXBaseCollection<Sdtsdt_colaborador_proyecto>( context, "sdt_colaborador_proyecto", "Intranetu8") ;
         initialize();
         executePrivate();
         aP1_sdt_colaborador_proyecto=this.AV9sdt_colaborador_proyecto;
      }

      /// <summary>
      /// Passes a member field as the out target of execute, then returns the collection that
      /// execute filled.
      /// </summary>
      public GXBaseCollection<Sdtsdt_colaborador_proyecto> executeUdp( string aP0_ProyId )
      {
         execute(aP0_ProyId, out aP1_sdt_colaborador_proyecto);
         return AV9sdt_colaborador_proyecto ;
      }

      /// <summary>
      /// Runs the query on a separate instance with its own new collection. The work is queued on
      /// the thread pool, and this method returns without waiting for it.
      /// </summary>
      public void executeSubmit( string aP0_ProyId ,
                                 out GXBaseCollection<Sdtsdt_colaborador_proyecto> aP1_sdt_colaborador_proyecto )
      {
         prc_llenar_sdt_colaborador_proyecto objprc_llenar_sdt_colaborador_proyecto;
         objprc_llenar_sdt_colaborador_proyecto = new prc_llenar_sdt_colaborador_proyecto();
         objprc_llenar_sdt_colaborador_proyecto.AV8ProyId = aP0_ProyId;
         objprc_llenar_sdt_colaborador_proyecto.AV9sdt_colaborador_proyecto = new GXBaseCollection<Sdtsdt_colaborador_proyecto>( context, "sdt_colaborador_proyecto", "Intranetu8") ;
         // Copies this context's submit settings into the worker instance's own context before it
         // is initialized.
         objprc_llenar_sdt_colaborador_proyecto.context.SetSubmitInitialConfig(context);
         objprc_llenar_sdt_colaborador_proyecto.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_llenar_sdt_colaborador_proyecto);
         aP1_sdt_colaborador_proyecto=this.AV9sdt_colaborador_proyecto;
      }

      /// <summary>
      /// Any exception from the worker is written to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prc_llenar_sdt_colaborador_proyecto)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Cursor 0 is bound to the project id as its only parameter, matching the $1 placeholder in
      /// the helper's SQL.
      /// </summary>
      private void executePrivate( )
      {
         /* Using cursor P005B2 */
         pr_default.execute(0, new Object[] {AV8ProyId});
         // A status of 101 marks the end of the cursor, so the loop body runs once per fetched
         // row, and zero times when nothing matches.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Each fetch overwrites element 0 of every buffer, so the values must be copied out
            // before readNext is called.
            A71TABL_ID = P005B2_A71TABL_ID[0];
            A122TARE_ID = P005B2_A122TARE_ID[0];
            A579TARE_ACarCod = P005B2_A579TARE_ACarCod[0];
            n579TARE_ACarCod = P005B2_n579TARE_ACarCod[0];
            A125TARE_PROYID = P005B2_A125TARE_PROYID[0];
            n125TARE_PROYID = P005B2_n125TARE_PROYID[0];
            A634TARE_UseNomCom = P005B2_A634TARE_UseNomCom[0];
            n634TARE_UseNomCom = P005B2_n634TARE_UseNomCom[0];
            A580TARE_ACarDes = P005B2_A580TARE_ACarDes[0];
            A587TARE_ACT_HORTOT = P005B2_A587TARE_ACT_HORTOT[0];
            n587TARE_ACT_HORTOT = P005B2_n587TARE_ACT_HORTOT[0];
            A131TARE_ACT_USUARIO = P005B2_A131TARE_ACT_USUARIO[0];
            n131TARE_ACT_USUARIO = P005B2_n131TARE_ACT_USUARIO[0];
            A130TARE_ACT_ID = P005B2_A130TARE_ACT_ID[0];
            A125TARE_PROYID = P005B2_A125TARE_PROYID[0];
            n125TARE_PROYID = P005B2_n125TARE_PROYID[0];
            A579TARE_ACarCod = P005B2_A579TARE_ACarCod[0];
            n579TARE_ACarCod = P005B2_n579TARE_ACarCod[0];
            A634TARE_UseNomCom = P005B2_A634TARE_UseNomCom[0];
            n634TARE_UseNomCom = P005B2_n634TARE_UseNomCom[0];
            A580TARE_ACarDes = P005B2_A580TARE_ACarDes[0];
            // A new item is created for every row rather than refilling one instance across
            // iterations.
            AV10sdt_colaborador_proyectoitem = new Sdtsdt_colaborador_proyecto(context);
            // Null columns arrive as "" or 0 because getResults substitutes them, and the null
            // flags are not consulted here. For example, a null TARE_ACT_HORTOT gives Horas 0.
            AV10sdt_colaborador_proyectoitem.gxTpr_Usuario = A131TARE_ACT_USUARIO;
            AV10sdt_colaborador_proyectoitem.gxTpr_Nombre = A634TARE_UseNomCom;
            AV10sdt_colaborador_proyectoitem.gxTpr_Cargo = A580TARE_ACarDes;
            AV10sdt_colaborador_proyectoitem.gxTpr_Horas = A587TARE_ACT_HORTOT;
            AV9sdt_colaborador_proyecto.Add(AV10sdt_colaborador_proyectoitem, 0);
            // Advances the cursor, refilling the buffers with the next row, or setting status 101
            // when none is left.
            pr_default.readNext(0);
         }
         // The cursor is closed before cleanup releases the connections and exits.
         pr_default.close(0);
         cleanup();
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context, as set by the
      /// parameterless constructor.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate, because the provider and the buffers it writes into are
      /// created here.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         // Each buffer holds exactly one value, since rows are read one at a time. Every nullable
         // column has a bool array beside it for its null flag.
         P005B2_A71TABL_ID = new long[1] ;
         P005B2_A122TARE_ID = new long[1] ;
         P005B2_A579TARE_ACarCod = new string[] {""} ;
         P005B2_n579TARE_ACarCod = new bool[] {false} ;
         P005B2_A125TARE_PROYID = new string[] {""} ;
         P005B2_n125TARE_PROYID = new bool[] {false} ;
         P005B2_A634TARE_UseNomCom = new string[] {""} ;
         P005B2_n634TARE_UseNomCom = new bool[] {false} ;
         P005B2_A580TARE_ACarDes = new string[] {""} ;
         P005B2_A587TARE_ACT_HORTOT = new decimal[1] ;
         P005B2_n587TARE_ACT_HORTOT = new bool[] {false} ;
         P005B2_A131TARE_ACT_USUARIO = new string[] {""} ;
         P005B2_n131TARE_ACT_USUARIO = new bool[] {false} ;
         P005B2_A130TARE_ACT_ID = new long[1] ;
         A579TARE_ACarCod = "";
         A125TARE_PROYID = "";
         A634TARE_UseNomCom = "";
         A580TARE_ACarDes = "";
         A131TARE_ACT_USUARIO = "";
         AV10sdt_colaborador_proyectoitem = new Sdtsdt_colaborador_proyecto(context);
         // The order of this array defines the buf indices in getResults. For example, position 9
         // is the hours value and position 10 is its null flag, so reordering entries here without
         // changing getResults would put values in the wrong fields.
         pr_default = new DataStoreProvider(context, new prc_llenar_sdt_colaborador_proyecto__default(),
            new Object[][] {
                new Object[] {
               P005B2_A71TABL_ID, P005B2_A122TARE_ID, P005B2_A579TARE_ACarCod, P005B2_n579TARE_ACarCod, P005B2_A125TARE_PROYID, P005B2_n125TARE_PROYID, P005B2_A634TARE_UseNomCom, P005B2_n634TARE_UseNomCom, P005B2_A580TARE_ACarDes, P005B2_A587TARE_ACT_HORTOT,
               P005B2_n587TARE_ACT_HORTOT, P005B2_A131TARE_ACT_USUARIO, P005B2_n131TARE_ACT_USUARIO, P005B2_A130TARE_ACT_ID
               }
            }
         );
         // Clears any earlier error code before the query runs.
         context.Gx_err = 0;
      }

      private long A71TABL_ID ;
      private long A122TARE_ID ;
      private long A130TARE_ACT_ID ;
      private decimal A587TARE_ACT_HORTOT ;
      private string scmdbuf ;
      private bool n579TARE_ACarCod ;
      private bool n125TARE_PROYID ;
      private bool n634TARE_UseNomCom ;
      private bool n587TARE_ACT_HORTOT ;
      private bool n131TARE_ACT_USUARIO ;
      private string AV8ProyId ;
      private string A579TARE_ACarCod ;
      private string A125TARE_PROYID ;
      private string A634TARE_UseNomCom ;
      private string A580TARE_ACarDes ;
      private string A131TARE_ACT_USUARIO ;
      private IGxDataStore dsAFPrivado ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P005B2_A71TABL_ID ;
      private long[] P005B2_A122TARE_ID ;
      private string[] P005B2_A579TARE_ACarCod ;
      private bool[] P005B2_n579TARE_ACarCod ;
      private string[] P005B2_A125TARE_PROYID ;
      private bool[] P005B2_n125TARE_PROYID ;
      private string[] P005B2_A634TARE_UseNomCom ;
      private bool[] P005B2_n634TARE_UseNomCom ;
      private string[] P005B2_A580TARE_ACarDes ;
      private decimal[] P005B2_A587TARE_ACT_HORTOT ;
      private bool[] P005B2_n587TARE_ACT_HORTOT ;
      private string[] P005B2_A131TARE_ACT_USUARIO ;
      private bool[] P005B2_n131TARE_ACT_USUARIO ;
      private long[] P005B2_A130TARE_ACT_ID ;
      private GXBaseCollection<Sdtsdt_colaborador_proyecto> aP1_sdt_colaborador_proyecto ;
      private GXBaseCollection<Sdtsdt_colaborador_proyecto> AV9sdt_colaborador_proyecto ;
      private Sdtsdt_colaborador_proyecto AV10sdt_colaborador_proyectoitem ;
   }

   /// <summary>
   /// Supplies the SQL text for cursor 0 and maps each result record onto the buffers that the
   /// procedure registered with its data store provider.
   /// </summary>
   public class prc_llenar_sdt_colaborador_proyecto__default : IDataStoreHelper
   {
      public string[] getCursors( )
      {
         // The inner join drops activities that have no matching task. Tasks whose TARE_PROYID is
         // null never equal the parameter, so they are excluded. Rows come back ordered by table
         // id, task id, then activity id.
         return new string[] {
            "SELECT T1.TABL_ID, T1.TARE_ID, T2.TARE_ACarCod, T2.TARE_PROYID, T2.TARE_UseNomCom, T2.TARE_ACarDes, T1.TARE_ACT_HORTOT, T1.TARE_ACT_USUARIO, T1.TARE_ACT_ID FROM (TAREAACTIVIDAD T1 INNER JOIN TAREA T2 ON T2.TABL_ID = T1.TABL_ID AND T2.TARE_ID = T1.TARE_ID) WHERE T2.TARE_PROYID = $1 ORDER BY T1.TABL_ID, T1.TARE_ID, T1.TARE_ACT_ID"
         } ;
      }

      public void getResults( int cursor ,
                              IDataRecord rslt ,
                              Object[] buf )
      {
         // Only cursor 0 exists, so any other cursor number leaves the buffers untouched.
         switch ( cursor )
         {
               // Column i of the record lands in the buffers in SELECT order. For example, column
               // 6 (TARE_ACT_HORTOT) goes to buf[9], with its null test in buf[10]. Columns read
               // without an IsDBNull check (0, 1, 5 and 8) are expected to be non-null.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.GetInt64(0);
                  ((long[]) buf[1])[0] = rslt.GetInt64(1);
                  ((string[]) buf[2])[0] = rslt.IsDBNull(2) ? "" : rslt.GetString(2);
                  ((bool[]) buf[3])[0] = rslt.IsDBNull(2);
                  ((string[]) buf[4])[0] = rslt.IsDBNull(3) ? "" : rslt.GetString(3);
                  ((bool[]) buf[5])[0] = rslt.IsDBNull(3);
                  ((string[]) buf[6])[0] = rslt.IsDBNull(4) ? "" : rslt.GetString(4);
                  ((bool[]) buf[7])[0] = rslt.IsDBNull(4);
                  ((string[]) buf[8])[0] = rslt.GetString(5);
                  ((decimal[]) buf[9])[0] = rslt.IsDBNull(6) ? 0 : rslt.GetDecimal(6);
                  ((bool[]) buf[10])[0] = rslt.IsDBNull(6);
                  ((string[]) buf[11])[0] = rslt.IsDBNull(7) ? "" : rslt.GetString(7);
                  ((bool[]) buf[12])[0] = rslt.IsDBNull(7);
                  ((long[]) buf[13])[0] = rslt.GetInt64(8);
                  // Returns after filling one row. Reading the next row is driven by readNext in
                  // executePrivate.
                  return;
         }
      }

   }

}
