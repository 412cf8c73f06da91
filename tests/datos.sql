-- Datos de prueba: una campaña con dos lotes y otra con uno; nueve operaciones de la semana 10 y la 11
INSERT INTO campaña.TipoEnergia (ID, Codigo, Nombre) VALUES (1, 'E', N'Electricidad');
INSERT INTO campaña.ResponsableRealizacion (ID, Nombre, Descripcion) VALUES (1, N'Inspección', N'Equipo de inspección');
INSERT INTO campaña.TipoCampañaElectricidad (ID, Codigo) VALUES (1, N'FRAUDE');
INSERT INTO campaña.SubTipoCampañaElectricidad (ID, Codigo, IdTipoCampañaElectricidad) VALUES (1, N'Enganche directo', 1);
INSERT INTO campaña.Campaña (ID, CodigoCampaña, IdTipoEnergia, IdResponsableRealizacion, IdSubTipoCampaña, FechaLanzamiento, FechaPrevistaFinalizacion, Descripcion)
VALUES (1, 'CAMP-2026-01', 1, 1, 1, '2026-01-15', '2026-06-30', N'Revisión de enganches'),
    (2, 'CAMP-2026-02', 1, 1, 1, '2026-02-01', NULL, NULL);
INSERT INTO campaña.LoteElectricidad (ID, IdCampaña, CUPS, Contrata, Resultado, EnergiaAflorada, NIS, Municipio, Marca_AP1)
VALUES (1, 1, 'ES0031000000000001AB', 'Montajes Sur', 'Fraude', 1250.5, '100000001', N'Sevilla', 7),
    (2, 1, 'ES0031000000000002CD', 'Montajes Sur', 'Correcto', NULL, '100000002', N'Sevilla', NULL),
    (3, 2, 'ES0031000000000003EF', 'Redes Este', NULL, NULL, '100000003', N'Cádiz', NULL);

INSERT INTO informe.TipoOS (ID, Nombre) VALUES (1, N'Averías'), (2, N'Altas');
INSERT INTO informe.SubtipoOS (ID, Codigo, Nombre, IdTipoOS) VALUES (1, 10, N'Urgente', 1), (2, 20, N'Normal', 2);
INSERT INTO informe.CodigoOS (ID, Codigo, Descripcion, IdTipoOS, IdSubtipoOS, LimiteDias)
VALUES (1, 101, N'Reparación de acometida', 1, 1, 6), (2, 201, N'Alta nueva', 2, 2, 3);
INSERT INTO informe.EstadoOperacion (ID, Nombre, Descripcion) VALUES (1, N'Resuelta', N'Operación resuelta'), (2, N'Pendiente', NULL);
INSERT INTO informe.Centro (ID, Codigo, Nombre) VALUES (1, 11, N'Sevilla'), (2, 12, N'Cádiz');
INSERT INTO informe.Contratas (ID, Codigo, Nombre) VALUES (1, 21, N'Montajes Sur'), (2, 22, N'Redes Este');
-- 1 a 3: 0, 6 y 10 días; 4: otro centro; 5: otra contrata; 6: otro estado; 7: otro tipo de OS;
-- 8: otro día de la semana 10; 9: la semana 11
INSERT INTO informe.InformeDiarioElectricidad (ID, IdCodigoOS, IdEstadoOperacion, IdContrata, IdCentro, FechaGeneracion, FechaInforme, NumeroSemana, Direccion)
VALUES (1, 1, 1, 1, 1, '2026-03-02', '2026-03-02', 10, N'Calle Feria 1'),
    (2, 1, 1, 1, 1, '2026-02-24', '2026-03-02', 10, N'Calle Feria 2'),
    (3, 1, 1, 1, 1, '2026-02-20', '2026-03-02', 10, N'Calle Feria 3'),
    (4, 1, 1, 1, 2, '2026-02-23', '2026-03-02', 10, N'Calle Ancha 4'),
    (5, 1, 1, 2, 1, '2026-02-23', '2026-03-02', 10, N'Calle Sierpes 5'),
    (6, 1, 2, 1, 1, '2026-03-02', '2026-03-02', 10, NULL),
    (7, 2, 1, 1, 1, '2026-03-02', '2026-03-02', 10, NULL),
    (8, 1, 1, 1, 1, '2026-03-02', '2026-03-03', 10, N'Calle Feria 8'),
    (9, 1, 1, 1, 1, '2026-03-09', '2026-03-09', 11, NULL);
