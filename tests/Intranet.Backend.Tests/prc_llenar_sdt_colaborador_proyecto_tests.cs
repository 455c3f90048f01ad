/*
 * xUnit tests that run the procedure against the database that the Default entry in
 * appsettings.json names. The first test seeds TAREA and TAREAACTIVIDAD rows under a fixed TABL_ID
 * and checks the content and order of the result. It removes the rows in a finally block, so they
 * are cleaned up even when the assertion fails. The second test checks that an unknown code gives
 * an empty collection.
 */
using System.Linq;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Npgsql;
using Xunit;

public class prc_llenar_sdt_colaborador_proyecto_tests
{
   /// <summary>
   /// Each call loads the stores into a new context, runs the whole text as one command (several
   /// statements separated by semicolons) and closes the connection. Seeding and cleanup therefore
   /// use a connection separate from the one the procedure uses.
   /// </summary>
   private static void sql( string text )
   {
      GxContext context = new GxContext( );
      DataStoreUtil.LoadDataStores( context);
      new NpgsqlCommand( text, context.GetDataStore( "Default").Connection).ExecuteNonQuery();
      context.CloseConnections();
   }

   private const string Cleanup = "DELETE FROM TAREAACTIVIDAD WHERE TABL_ID = 990001; DELETE FROM TAREA WHERE TABL_ID = 990001;" ;

   [Fact]
   public void lists_the_activities_of_the_project_tasks_in_key_order( )
   {
      // Cleanup runs before the inserts so that rows left by an aborted earlier run do not clash
      // with the new ones.
      sql( Cleanup+
           "INSERT INTO TAREA VALUES (990001, 2, 'TEST-P1', NULL, NULL, 'Soporte'), (990001, 3, 'TEST-P2', 'C2', 'Otro', 'Jefe'), (990001, 1, 'TEST-P1', 'C1', 'Ana Perez', 'Analista');"+
           "INSERT INTO TAREAACTIVIDAD VALUES (990001, 2, 1, 'bruiz', NULL), (990001, 1, 2, 'aperez', 3.5), (990001, 1, 1, 'aperez', 2), (990001, 3, 1, 'otro', 8);");
      try
      {
         var items = new prc_llenar_sdt_colaborador_proyecto( ).executeUdp( "TEST-P1");
         // Only tasks 1 and 2 belong to TEST-P1, so task 3's 'otro' activity must not appear. The
         // rows are inserted as (2,1), (1,2), (1,1), yet the expected order is (1,1), (1,2),
         // (2,1). Task 2's NULL name and NULL hours must come back as "" and 0m.
         Assert.Equal( new[] { ("aperez", "Ana Perez", "Analista", 2m), ("aperez", "Ana Perez", "Analista", 3.5m), ("bruiz", "", "Soporte", 0m) },
                       items.Select( i => (i.gxTpr_Usuario, i.gxTpr_Nombre, i.gxTpr_Cargo, i.gxTpr_Horas)));
      }
      finally
      {
         sql( Cleanup);
      }
   }

   [Fact]
   public void a_project_without_tasks_gives_an_empty_collection( )
   {
      GxContext context = new GxContext( );
      DataStoreUtil.LoadDataStores( context);
      // The test builds its own context and passes it in, so it can close that context's
      // connection afterwards.
      Assert.Empty( new prc_llenar_sdt_colaborador_proyecto( context ).executeUdp( "TEST-NONE"));
      context.CloseConnections();
   }

}
