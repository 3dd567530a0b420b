-- Run once on a branch database by BranchFacade.FinishConfigDBIfNeeded (ConfiguracionMgr), after the snapshot of the
-- central database has loaded it; batches split by GO. The snapshot copies the stock movements without running their
-- triggers, so the current stock the branch keeps from them is rebuilt, as ConfiguracionCommonMgr.RegenerateStock does.
DELETE FROM Resumen_Stock_Actual
INSERT INTO Resumen_Stock_Actual (ID_SKU_Empresa, ID_Sucursal, Cant_Actual)
SELECT m.ID_SKU_Empresa, m.ID_Sucursal, SUM(m.Cantidad * CASE WHEN t.Signo = 0 THEN 1 ELSE -1 END)
FROM Movimiento_Stock m INNER JOIN Tipo_Movimiento_Stock t ON t.ID_Tipo_Movimiento_Stock = m.ID_Tipo_Movimiento_Stock
GROUP BY m.ID_SKU_Empresa, m.ID_Sucursal
GO
